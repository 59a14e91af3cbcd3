/*
 * List of ILudoAnyTimeListener callbacks kept on a listening entity.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[DontGenerate(false)]
public sealed class LudoAnyTimeListenerComponent : IComponent
{
    public System.Collections.Generic.List<ILudoAnyTimeListener> value;
}
