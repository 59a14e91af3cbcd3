/*
 * Integer with a Self event; RummyPlayerView shows it as "Points: n" for the self player only.
 */
using Entitas.CodeGeneration.Attributes;

namespace Rummy
{
    [Rummy, Event(EventTarget.Self)]
    public class PlayerPointsComponent : Entitas.IComponent
    {
        public int Value { get; set; }
    }
}
