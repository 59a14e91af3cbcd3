/*
 * List of ILudoAnyGameStateListener callbacks kept on a listening entity.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[DontGenerate(false)]
public sealed class LudoAnyGameStateListenerComponent : IComponent
{
    public System.Collections.Generic.List<ILudoAnyGameStateListener> value;
}
