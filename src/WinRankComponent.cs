/*
 * Integer win rank stored on a Ludo entity.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Ludo]
public class WinRankComponent : IComponent { public int Value; }
