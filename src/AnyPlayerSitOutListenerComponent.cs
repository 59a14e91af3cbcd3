/*
 * List of IAnyPlayerSitOutListener callbacks kept on a listening entity.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[DontGenerate(false)]
public sealed class AnyPlayerSitOutListenerComponent : IComponent
{
    public System.Collections.Generic.List<IAnyPlayerSitOutListener> value;
}
