/*
 * Links a player entity to its RummyPlayerView. AddPlayerSystem sets it, and PlayerLeaveSystem
 * destroys the view.
 */
using Entitas;

namespace Rummy
{
    [Rummy]
    public class PlayerViewComponent : IComponent
    {
        public RummyPlayerView Value { get; set; }
    }
}
