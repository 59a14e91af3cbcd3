/*
 * List of ILudoAnyStartCountDownListener callbacks kept on one listening entity.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[DontGenerate(false)]
public sealed class LudoAnyStartCountDownListenerComponent : IComponent
{
    public System.Collections.Generic.List<ILudoAnyStartCountDownListener> value;
}
