/*
 * Places each player on one of the four on-screen seats, relative to the local player's seat, once
 * that player's slot and character name are known. It reacts to players gaining Player, Slot and
 * CharacterName, but it does nothing until the local player is in that group. It then rescans the
 * whole group, so players that arrived earlier are seated too. Each seat holder is linked to the
 * entity and stored as LudoPlayerView, together with the holder's sibling index as ViewIndex.
 */
using System.Collections.Generic;
using System.Linq;
using Entitas;

namespace Ludo
{
    public class AddPlayerSystem : ReactiveSystem<LudoEntity>
    {
        private readonly Contexts _contexts;
        private readonly IGroup<LudoEntity> _players;

        public AddPlayerSystem(Contexts contexts) : base(contexts.ludo)
        {
            _contexts = contexts;
            _players = contexts.ludo.GetGroup(LudoMatcher.AllOf(LudoMatcher.Player, LudoMatcher.Slot, LudoMatcher.CharacterName));
        }

        protected override void Execute(List<LudoEntity> entities)
        {
            // mySlot is read on the next line, and PlayerVariableSystem sets it from the local
            // player's own slot, so placement waits for the local player.
            if (!_players.GetEntities().ToList().Exists(player => player.isPlayerSelf)) return;
            var slots = _contexts.ludo.ludoSlots.value;
            var mySlot = _contexts.ludo.mySlot.value;
            _players.GetEntities().ToList().ForEach(entity =>
            {
                // Players already given a seat are skipped, so rescanning on every trigger never
                // links a seat twice.
                if (entity.hasLudoPlayerView) return;

                // Rotates seats so that the local player always lands at index 0. For example,
                // with mySlot 1: slot 1 gives (4-0)%4 = 0, slot 2 gives (4-1)%4 = 3, and slot 0
                // gives (4+1)%4 = 1. For slots 0 to 3 the difference is -3 to 3, so the result
                // stays between 0 and 3.
                var playerSlot = (4 - (entity.slot.value - mySlot)) % 4;
                var ludoPlayerViewHolder = slots[playerSlot];
                ludoPlayerViewHolder.Link(entity);
                var viewIndex = ludoPlayerViewHolder.transform.GetSiblingIndex();
                entity.AddLudoPlayerView(ludoPlayerViewHolder);
                entity.AddViewIndex(viewIndex);
                
                ludoPlayerViewHolder.SetCharacterName(entity.characterName.Value);
                ludoPlayerViewHolder.SetPlayer(true);
            });
        }

        protected override bool Filter(LudoEntity entity)
        {
            return entity.isPlayer && entity.hasSlot;
        }

        protected override ICollector<LudoEntity> GetTrigger(IContext<LudoEntity> context)
        {
            return context.CreateCollector(LudoMatcher.AllOf(LudoMatcher.Player, LudoMatcher.Slot, LudoMatcher.CharacterName).Added());
        }
    }
}
