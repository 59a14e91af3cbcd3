/*
 * Valueless Ludo flag, where its presence alone carries the meaning.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Ludo]
public class EnableRollComponent : IComponent {}
