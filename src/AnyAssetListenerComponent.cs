/*
 * List of IAnyAssetListener callbacks kept on a listening entity.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[DontGenerate(false)]
public sealed class AnyAssetListenerComponent : IComponent
{
    public System.Collections.Generic.List<IAnyAssetListener> value;
}
