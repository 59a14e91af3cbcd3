/*
 * Deals the local player's hand into CardsSorter half a second after a distribute-card event, and
 * cancels a pending deal when the game ends or enters the Running state. Start registers this
 * object as a listener on four new entities. It also builds a group for the active, self, viewed
 * player entity that has cards, and the deal coroutine reads that group's entity.
 */
using System.Collections;
using UnityEngine;

namespace Rummy
{
    public class DistributeCardManager : MonoBehaviour, IAnyDistributeCardListener, IRummyAnyGameOverListener, IRummyAnyGameStateListener, IRummyAnyResetGameListener
    {
        private Contexts               contexts;
        private Entitas.IGroup<RummyEntity> playersGroup;
        
        public void Start()
        {
            contexts     = Contexts.sharedInstance;
            playersGroup = contexts.rummy.GetGroup(RummyMatcher.AllOf(RummyMatcher.Player, RummyMatcher.PlayerView,
                                                                      RummyMatcher.PlayerActive, RummyMatcher.ViewIndex, RummyMatcher.PlayerSelf, RummyMatcher.PlayerCards));
            contexts.rummy.CreateEntity().AddAnyDistributeCardListener(this);
            contexts.rummy.CreateEntity().AddRummyAnyGameOverListener(this);
            contexts.rummy.CreateEntity().AddRummyAnyGameStateListener(this);
            contexts.rummy.CreateEntity().AddRummyAnyResetGameListener(this);
        }

        public void OnAnyDistributeCard(RummyEntity entity)
        {
            StartCoroutine(StartDistributeCard());
            // The event entity is flagged for destruction, so each event is handled once.
            entity.isDestroy = true;
        }

        public void OnAnyResetGame(RummyEntity entity)
        {
        }

        private IEnumerator StartDistributeCard()
        {
            yield return new WaitForSeconds(0.5f);
            // GetSingleEntity returns null when the group is empty, and that case is skipped
            // below.
            RummyEntity playerViewEntity = playersGroup.GetSingleEntity();

            if (playerViewEntity != null) { CardsSorter.Instance.InitializeCards(playerViewEntity.playerCards.value); }
        }

        public void OnAnyGameOver(RummyEntity entity)
        {
            StopAllCoroutines();
        }

        public void OnAnyGameState(RummyEntity entity, string value)
        {
            // Only the Running state cancels a pending deal.
            if (value != "Running") { return; }

            StopAllCoroutines();
        }
    }
}
