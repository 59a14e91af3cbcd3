/*
 * Named double variable on a Network entity, and changes to it notify Any listeners.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using Sfs2X.Entities.Variables;

[Network]
[Event(EventTarget.Any)]
public class DoubleVarComponent : IComponent {
    public string name;
    public double value;
}
