/*
 * List of ILudoAnySlotListener callbacks kept on a listening entity.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[DontGenerate(false)]
public sealed class LudoAnySlotListenerComponent : IComponent
{
    public System.Collections.Generic.List<ILudoAnySlotListener> value;
}
