/*
 * Flag raising an Any event on Rummy entities, carrying no data.
 */
using Entitas.CodeGeneration.Attributes;

namespace Rummy
{
    [Rummy, Event(EventTarget.Any)]
    public class PlayerSitOutComponent : Entitas.IComponent
    {
    }
}
