/*
 * List of IAnySelectedCardsListener callbacks kept on a listening entity.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[DontGenerate(false)]
public sealed class AnySelectedCardsListenerComponent : IComponent
{
    public System.Collections.Generic.List<IAnySelectedCardsListener> value;
}
