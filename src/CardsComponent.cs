/*
 * Holds a Cards value on an entity as a component.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[DontGenerate(false)]
public sealed class CardsComponent : IComponent { public Cards value; }
