/*
 * List of IAnyPingPongCommandListener callbacks kept on a listening entity.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[DontGenerate(false)]
public sealed class AnyPingPongCommandListenerComponent : IComponent
{
    public System.Collections.Generic.List<IAnyPingPongCommandListener> value;
}
