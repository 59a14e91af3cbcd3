/*
 * List of IPlayerLastActionListener callbacks held on the entity they watch.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[DontGenerate(false)]
public sealed class PlayerLastActionListenerComponent : IComponent
{
    public System.Collections.Generic.List<IPlayerLastActionListener> value;
}
