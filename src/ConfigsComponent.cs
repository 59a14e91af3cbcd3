/*
 * Holds a Ludo.Configs object on an entity as a component.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[DontGenerate(false)]
public sealed class ConfigsComponent : IComponent { public Ludo.Configs value; }
