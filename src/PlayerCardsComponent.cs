/*
 * Rummy player cards stored as a string, and changes to it notify that entity's own listeners.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Rummy]
[Event(EventTarget.Self)]
public class PlayerCardsComponent : IComponent { public string value; }
