/*
 * SmartFox RoomVariable held by a Ludo or Rummy entity.
 */
using Entitas;
using Sfs2X.Entities.Variables;

[Ludo]
[Rummy]
public class RoomVariableComponent : IComponent { public RoomVariable value; }
