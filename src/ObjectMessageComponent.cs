/*
 * SFSObject message body held by a Network entity.
 */
using Entitas;
using Sfs2X.Entities.Data;

[Network]
public class ObjectMessageComponent : IComponent { public SFSObject value; }
