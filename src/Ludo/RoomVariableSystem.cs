/*
 * Copies server room variables onto the room entity. Each incoming variable arrives as its own
 * entity and is matched by name to one room component. The entity is then marked for destruction,
 * so every message is applied once.
 */
using System.Collections.Generic;
using Entitas;

namespace Ludo
{
    public class RoomVariableSystem : ReactiveSystem<LudoEntity>
    {
        private Contexts contexts;
        public RoomVariableSystem(Contexts contexts) : base(contexts.ludo)
        {
            this.contexts = contexts;
        }

        protected override void Execute(List<LudoEntity> entities)
        {
            // Looked up once per batch; this requires the room entity created by
            // InitializeRoomSystem to exist.
            var roomEntity = contexts.ludo.roomEntity;
            entities.ForEach(entity =>
            {
                var variable = entity.roomVariable.value;
                // A null variable writes nothing, but its entity is still destroyed below.
                if (variable != null)
                {
                    // Names not listed here are ignored and leave the room entity unchanged.
                    switch (variable.Name)
                    {
                        case "time":
                            roomEntity.ReplaceTime(variable.GetIntValue());
                            break;
                        case "gameState":
                            roomEntity.ReplaceGameState(variable.GetStringValue());
                            break;
                        case "boot":
                            roomEntity.ReplaceRoomBoot(variable.GetIntValue());
                            break;
                        case "amount":
                            roomEntity.ReplaceRoomPotAmount(variable.GetIntValue());
                            break;
                        case "roomId":
                            // The room id is stored in the HandId component.
                            roomEntity.ReplaceHandId(variable.GetStringValue());
                            break;
                    }
                }

                // Set for recognised, unknown and null variables alike, so a message entity is
                // never processed twice.
                entity.isDestroy = true;
            });
        }

        protected override bool Filter(LudoEntity entity)
        {
            return entity.hasRoomVariable;
        }

        protected override ICollector<LudoEntity> GetTrigger(IContext<LudoEntity> context)
        {
            // Uses the default Added trigger, so each new RoomVariable entity is collected once.
            return context.CreateCollector(LudoMatcher.RoomVariable);
        }
    }
}
