/*
 * Flag with a Self event; RummyPlayerView plays a sound and resets the self player's panel.
 */
using Entitas.CodeGeneration.Attributes;

namespace Rummy
{
    [Rummy, Event(EventTarget.Self)]
    public class PlayerPackComponent : Entitas.IComponent
    {
    }
}
