/*
 * Unique Ludo holder of a Refs object, carried by at most one entity.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Ludo]
[Unique]
public class TeenPattiRefsComponent : IComponent {
    public Refs value;
}
