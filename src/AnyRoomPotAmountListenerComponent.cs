/*
 * List of IAnyRoomPotAmountListener callbacks kept on a listening entity.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[DontGenerate(false)]
public sealed class AnyRoomPotAmountListenerComponent : IComponent
{
    public System.Collections.Generic.List<IAnyRoomPotAmountListener> value;
}
