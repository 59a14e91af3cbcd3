/*
 * List of IPlayerPointsListener callbacks held on the entity they watch.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[DontGenerate(false)]
public sealed class PlayerPointsListenerComponent : IComponent
{
    public System.Collections.Generic.List<IPlayerPointsListener> value;
}
