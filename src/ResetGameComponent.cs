/*
 * Valueless Ludo and Rummy flag, and adding it notifies Any listeners.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Ludo]
[Rummy]
[Event(EventTarget.Any)]
public class ResetGameComponent : IComponent {}
