/*
 * List of IDeclaredListener callbacks held on the entity they watch.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[DontGenerate(false)]
public sealed class DeclaredListenerComponent : IComponent
{
    public System.Collections.Generic.List<IDeclaredListener> value;
}
