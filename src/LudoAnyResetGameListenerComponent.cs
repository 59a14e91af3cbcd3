/*
 * List of ILudoAnyResetGameListener callbacks kept on a listening entity.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[DontGenerate(false)]
public sealed class LudoAnyResetGameListenerComponent : IComponent
{
    public System.Collections.Generic.List<ILudoAnyResetGameListener> value;
}
