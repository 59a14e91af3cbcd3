/*
 * List of IAnySFSArrayVarListener callbacks kept on a listening entity.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[DontGenerate(false)]
public sealed class AnySFSArrayVarListenerComponent : IComponent
{
    public System.Collections.Generic.List<IAnySFSArrayVarListener> value;
}
