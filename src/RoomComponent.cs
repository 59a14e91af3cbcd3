/*
 * Unique valueless flag, carried by at most one entity per Ludo or Rummy context.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Ludo]
[Rummy]
[Unique]
public class RoomComponent : IComponent {}
