/*
 * Named ISFSObject variable on a Network entity, and any changes to it are announced to Any
 * listeners.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using Sfs2X.Entities.Data;
using Sfs2X.Entities.Variables;

[Network]
[Event(EventTarget.Any)]
public class SFSObjectVarComponent : IComponent {
    public string name;
    public ISFSObject value;
}
