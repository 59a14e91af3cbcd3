/*
 * String asset value on a Ludo entity, and changes to it are announced to Any listeners.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Ludo]
[Event(EventTarget.Any)]
public class AssetComponent : IComponent { public string value; }
