/*
 * Integer ping-pong value on a Network entity, and changes to it reach Any listeners.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Network]
[Event(EventTarget.Any)]
public class PingPongCommandComponent : IComponent { public int Value; }
