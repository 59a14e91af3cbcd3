/*
 * List of IAnyDoubleVarListener callbacks kept on a listening entity.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[DontGenerate(false)]
public sealed class AnyDoubleVarListenerComponent : IComponent
{
    public System.Collections.Generic.List<IAnyDoubleVarListener> value;
}
