/*
 * Named integer variable on a Network entity, and changes to it are announced to Any listeners.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using Sfs2X.Entities.Variables;

[Network]
[Event(EventTarget.Any)]
public class IntVarComponent : IComponent {
    public string name;
    public int value;
}
