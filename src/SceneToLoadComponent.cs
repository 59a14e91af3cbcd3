/*
 * Unique Network string naming a scene, held by at most one entity.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Network]
[Unique]
public class SceneToLoadComponent : IComponent {
    public string value;
}
