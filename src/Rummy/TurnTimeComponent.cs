/*
 * Integer turn length in seconds; RummyPlayerView reads it from the room entity for its timers.
 */
using Entitas;

namespace Rummy
{
    [Rummy]
    public class TurnTimeComponent : IComponent
    {
        public int value;
    }
}
