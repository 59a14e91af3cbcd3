/*
 * List of IAnyUserCountListener callbacks kept on a listening entity.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[DontGenerate(false)]
public sealed class AnyUserCountListenerComponent : IComponent
{
    public System.Collections.Generic.List<IAnyUserCountListener> value;
}
