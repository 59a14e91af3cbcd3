/*
 * List of IPlayerCardsListener callbacks held on the entity they watch.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[DontGenerate(false)]
public sealed class PlayerCardsListenerComponent : IComponent
{
    public System.Collections.Generic.List<IPlayerCardsListener> value;
}
