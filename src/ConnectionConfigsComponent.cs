/*
 * Holds ConnectionConfigs, whose apiUrl the withdrawal history dialog reads.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[DontGenerate(false)]
public sealed class ConnectionConfigsComponent : IComponent { public ConnectionConfigs value; }
