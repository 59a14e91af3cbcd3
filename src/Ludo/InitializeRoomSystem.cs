/*
 * Groups room setup with room-variable handling, creating the single room entity at startup so
 * later server variables have an entity to write into.
 */
using Common;
using Entitas;

namespace Ludo
{
    public sealed class RoomSystems : Feature
    {
        public RoomSystems(Contexts contexts)
        {
            Add(new InitializeRoomSystem(contexts));
            Add(new RoomVariableSystem(contexts));
        }
    }

    public class InitializeRoomSystem : IInitializeSystem
    {
        private readonly Contexts _contexts;

        public InitializeRoomSystem(Contexts contexts)
        {
            _contexts = contexts;
        }
        
        public void Initialize()
        {
            // RoomVariableSystem reads contexts.ludo.roomEntity, so this entity must exist before
            // any room variable arrives.
            var entity = _contexts.ludo.CreateEntity();
            entity.isRoom = true;
            // The boot starts at 0 until a "boot" variable replaces it.
            entity.AddRoomBoot(0);
        }
    }
}
