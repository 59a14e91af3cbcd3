using Entitas;
using Entitas.CodeGeneration.Attributes;
using Sfs2X.Entities;
using Entitas;

[Network]
[Event(EventTarget.Any), Unique]
public class UserCountComponent : IComponent { public int Value { get; set; } }
