/*
 * Valueless Ludo flag with no data.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Ludo]
public class RobotComponent : IComponent {}
