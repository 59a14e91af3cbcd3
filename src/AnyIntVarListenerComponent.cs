/*
 * List of IAnyIntVarListener callbacks kept on a listening entity.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[DontGenerate(false)]
public sealed class AnyIntVarListenerComponent : IComponent
{
    public System.Collections.Generic.List<IAnyIntVarListener> value;
}
