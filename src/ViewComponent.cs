/*
 * Ties a Ludo entity to its IView implementation.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Ludo]
public class ViewComponent : IComponent {
    public IView value;

}
