/*
 * List of ILudoAnyHandIdListener callbacks kept on a listening entity.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[DontGenerate(false)]
public sealed class LudoAnyHandIdListenerComponent : IComponent
{
    public System.Collections.Generic.List<ILudoAnyHandIdListener> value;
}
