/*
 * List of IAnyDistributeCardListener callbacks kept on a listening entity.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[DontGenerate(false)]
public sealed class AnyDistributeCardListenerComponent : IComponent
{
    public System.Collections.Generic.List<IAnyDistributeCardListener> value;
}
