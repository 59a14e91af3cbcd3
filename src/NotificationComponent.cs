/*
 * SmartFox ISFSObject payload held by a Ludo or Rummy entity.
 */
using Entitas;
using Sfs2X.Entities.Data;

[Ludo]
[Rummy]
public class NotificationComponent : IComponent { public ISFSObject value; }
