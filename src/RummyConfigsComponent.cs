/*
 * Holds a RummyConfigs object on an entity as a component.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using Rummy;

[DontGenerate(false)]
public sealed class RummyConfigsComponent : IComponent { public RummyConfigs value; }
