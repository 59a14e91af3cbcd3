/*
 * String with a Self event; RummyPlayerView shows each new value as the last-action text.
 */
using Entitas.CodeGeneration.Attributes;

namespace Rummy
{
    [Rummy, Event(EventTarget.Self)]
    public class PlayerLastActionComponent : Entitas.IComponent
    {
        public string value;
    }
}
