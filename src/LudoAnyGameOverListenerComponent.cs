/*
 * List of ILudoAnyGameOverListener callbacks kept on a listening entity.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[DontGenerate(false)]
public sealed class LudoAnyGameOverListenerComponent : IComponent
{
    public System.Collections.Generic.List<ILudoAnyGameOverListener> value;
}
