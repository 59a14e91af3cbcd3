/*
 * List of ILudoAnyRoomBootListener callbacks kept on a listening entity.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[DontGenerate(false)]
public sealed class LudoAnyRoomBootListenerComponent : IComponent
{
    public System.Collections.Generic.List<ILudoAnyRoomBootListener> value;
}
