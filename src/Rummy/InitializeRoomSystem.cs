/*
 * Creates the room entity at startup with a default turn time of 15, which a later turnTime room
 * variable replaces.
 */
using Entitas;

namespace Rummy
{
    public class InitializeRoomSystem : IInitializeSystem
    {
        private readonly Contexts _contexts;

        public InitializeRoomSystem(Contexts contexts)
        {
            _contexts = contexts;
        }

        public void Initialize()
        {
            var roomEntity = _contexts.rummy.CreateEntity();
            roomEntity.isRoom = true;
            roomEntity.AddTurnTime(15);
        }
    }
}
