/*
 * Groups room setup, which creates the room entity, with room-variable handling.
 */
namespace Rummy
{
    public sealed class RoomSystems : Feature
    {
        public RoomSystems(Contexts contexts)
        {
            Add(new InitializeRoomSystem(contexts));
            Add(new RoomVariableSystem(contexts));
        }
    }
}
