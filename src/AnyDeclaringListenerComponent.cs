/*
 * List of IAnyDeclaringListener callbacks kept on a listening entity.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[DontGenerate(false)]
public sealed class AnyDeclaringListenerComponent : IComponent
{
    public System.Collections.Generic.List<IAnyDeclaringListener> value;
}
