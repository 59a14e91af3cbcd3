/*
 * Unique integer slot, held by at most one Ludo or Rummy entity.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Ludo]
[Rummy]
[Unique]
public class MySlotComponent : IComponent { public int value; }
