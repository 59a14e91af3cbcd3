/*
 * List of ILudoPlayerProfilePicListener callbacks held on the same entity they watch.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[DontGenerate(false)]
public sealed class LudoPlayerProfilePicListenerComponent : IComponent
{
    public System.Collections.Generic.List<ILudoPlayerProfilePicListener> value;
}
