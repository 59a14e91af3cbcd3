/*
 * List of IAnySFSObjectVarListener callbacks kept on a listening entity.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[DontGenerate(false)]
public sealed class AnySFSObjectVarListenerComponent : IComponent
{
    public System.Collections.Generic.List<IAnySFSObjectVarListener> value;
}
