/*
 * Valueless Rummy flag, and adding it notifies Any listeners.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Rummy]
[Event(EventTarget.Any)]
public class DistributeCardComponent : IComponent {}
