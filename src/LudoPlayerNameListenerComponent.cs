/*
 * List of ILudoPlayerNameListener callbacks held on the entity they watch.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[DontGenerate(false)]
public sealed class LudoPlayerNameListenerComponent : IComponent
{
    public System.Collections.Generic.List<ILudoPlayerNameListener> value;
}
