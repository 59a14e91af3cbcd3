/*
 * Player name string, and replacing it notifies the same entity's listeners.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Ludo]
[Rummy]
[Event(EventTarget.Self)]
public sealed class PlayerNameComponent : IComponent { public string value; }
