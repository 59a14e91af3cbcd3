/*
 * Every frame, shows or hides each player view's dealer symbol to match that player's dealer flag.
 * It polls instead of reacting to changes.
 */
using Entitas;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;

namespace Rummy
{
    public class DealerSymbolHideShowSystem : IExecuteSystem
    {
        /// <summary>
        /// Holds only players that have a view, so players without PlayerView are skipped.
        /// </summary>
        private readonly IGroup<RummyEntity> _players;

        public DealerSymbolHideShowSystem(Contexts contexts)
        {
            _players = contexts.rummy.GetGroup(
                RummyMatcher.AllOf(
                    RummyMatcher.Player,
                    RummyMatcher.PlayerView
                ));
        }

        public void Execute()
        {
            foreach (var player in _players)
            {
                var dealerSymbol = player.playerView.Value.dealerSymbol;
                dealerSymbol.SetActive(player.isPlayerDealer);
            }
        }
    }
}
