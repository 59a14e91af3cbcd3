/*
 * Unique Network user count, stored in a property, and changes to it notify Any listeners.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using Sfs2X.Entities;

[Network]
[Event(EventTarget.Any), Unique]
public class UserCountComponent : IComponent { public int Value { get; set; } }
