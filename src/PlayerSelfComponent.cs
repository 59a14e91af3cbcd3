/*
 * Unique valueless flag, carried by at most one entity per context.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Ludo]
[Rummy]
[Unique]
public class PlayerSelfComponent : IComponent {}
