/*
 * List of IPlayerPackListener callbacks held on the entity they watch.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[DontGenerate(false)]
public sealed class PlayerPackListenerComponent : IComponent
{
    public System.Collections.Generic.List<IPlayerPackListener> value;
}
