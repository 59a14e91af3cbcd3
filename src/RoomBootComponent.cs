/*
 * Integer room boot for Ludo and Rummy, and changes to it are announced to Any listeners.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Ludo]
[Rummy]
[Event(EventTarget.Any)]
public class RoomBootComponent : IComponent { public int value; }
