/*
 * Builds the on-screen panel for each player entity once it has both Player and Slot. A
 * RummyPlayerView prefab from RummyConfigs is placed under the matching SlotsManager slot, and the
 * slot's own placeholder is hidden. The view is then linked to the entity so the entity's events
 * reach it. Finally the entity stores the view and its sibling index; PlayerLeaveSystem later uses
 * the stored view to tear the panel down.
 */
using System.Collections.Generic;
using Entitas;
using TeenPatti;
using UnityEngine;

namespace Rummy
{
    public class AddPlayerSystem : ReactiveSystem<RummyEntity>
    {
        private readonly Contexts _contexts;

        public AddPlayerSystem(Contexts contexts) : base(contexts.rummy)
        {
            _contexts = contexts;
        }

        protected override void Execute(List<RummyEntity> entities)
        {
            RummyConfigs configs = _contexts.rummy.rummyConfigs.value;
            SlotsManager slotsManager = SlotsManager.Instance;
            entities.ForEach(entity =>
            {
                // Entities that already have a view are skipped, so re-adding Player or Slot never
                // spawns a second panel.
                if (entity.hasPlayerView)
                {
                    return;
                }

                SlotView slotView = slotsManager.GetSlot(entity.slot.value);
                // Passing false for worldPositionStays keeps the prefab's local layout relative to
                // the slot.
                RummyPlayerView playerView = Object.Instantiate(configs.playerViewPrefab, slotView.transform, false);
                slotView.Hide();
                if (entity.isPlayerSelf && slotsManager.staticPosition)
                {
                    slotsManager.SiftPositions(entity.slot.value, 0);
                }

                playerView.Link(entity);

                // The index is read after Link, once the view sits under the slot, and is kept as
                // the entity's ViewIndex.
                int viewIndex = playerView.transform.GetSiblingIndex();
                entity.AddPlayerView(playerView);
                entity.AddViewIndex(viewIndex);

                // This makes the panel fully visible and hides its overlay. New players start with
                // isPlayerActive false, so PlayerActiveStateChangeSystem dims them to 0.4 on its
                // next run.
                playerView.SetPlayer(true);
                playerView.SetPlayerName(entity.playerName.value);
            });
        }

        protected override bool Filter(RummyEntity entity)
        {
            return entity.isPlayer && entity.hasSlot;
        }

        protected override ICollector<RummyEntity> GetTrigger(IContext<RummyEntity> context)
        {
            return context.CreateCollector(RummyMatcher.AllOf(RummyMatcher.Player, RummyMatcher.Slot).Added());
        }
    }
}
