/*
 * Flag with a Self event; RummyPlayerView.OnDeclared refreshes the self player's action UI.
 */
using Entitas.CodeGeneration.Attributes;

namespace Rummy
{
    [Rummy, Event(EventTarget.Self)]
    public class DeclaredComponent : Entitas.IComponent
    {
    }
}
