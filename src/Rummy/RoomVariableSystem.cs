/*
 * Copies server room variables onto the room entity. Each RoomVariable carrier holds one SFS room
 * variable, and a switch on its name replaces the matching room component. The carrier is flagged
 * for destruction whether or not the name was known. The replaced components trigger other
 * systems, such as the countdown, discard pile and joker displays.
 */
using System.Collections.Generic;
using System.Globalization;
using Entitas;
using Sfs2X.Entities.Variables;
using UnityEngine;

namespace Rummy
{
    public class RoomVariableSystem : ReactiveSystem<RummyEntity>
    {
        private readonly Contexts _contexts;

        public RoomVariableSystem(Contexts contexts) : base(contexts.rummy)
        {
            _contexts = contexts;
        }

        protected override void Execute(List<RummyEntity> entities)
        {
            // The room entity is read once per batch and must already exist, which
            // InitializeRoomSystem ensures at startup.
            var roomEntity = _contexts.rummy.roomEntity;
            entities.ForEach(entity =>
            {
                var roomVariable = entity.roomVariable.value;
                // A carrier with a null variable is just destroyed.
                if (roomVariable != null)
                {
                    // Names not listed here match no case and are ignored without logging.
                    switch (roomVariable.Name)
                    {
                        case "time":
                            roomEntity.ReplaceTime(roomVariable.GetIntValue());
                            break;
                        case "turnTime":
                            roomEntity.ReplaceTurnTime(roomVariable.GetIntValue());
                            break;
                        case "gameState":
                            roomEntity.ReplaceGameState(roomVariable.GetStringValue());
                            break;
                        case "boot":
                            roomEntity.ReplaceRoomBoot(roomVariable.GetIntValue());
                            break;
                        case "lastHand":
                            roomEntity.ReplaceLastHand(roomVariable.GetStringValue());
                            break;
                        case "discardPile":
                            roomEntity.ReplaceDiscardPile(roomVariable.GetStringValue());
                            break;
                        case "handId":
                            // handId arrives as a double and is stored as invariant-culture text,
                            // so 12345 becomes "12345" and 1.5 becomes "1.5" whatever the device
                            // locale.
                            roomEntity.ReplaceHandId(roomVariable.GetDoubleValue().ToString(CultureInfo.InvariantCulture));
                            break;
                        case "joker":
                            roomEntity.ReplaceJokerCard(roomVariable.GetStringValue());
                            break;
                    }
                }

                entity.isDestroy = true;
            });
        }

        protected override bool Filter(RummyEntity entity)
        {
            return entity.hasRoomVariable;
        }

        protected override ICollector<RummyEntity> GetTrigger(IContext<RummyEntity> context)
        {
            return context.CreateCollector(RummyMatcher.RoomVariable);
        }
    }
}
