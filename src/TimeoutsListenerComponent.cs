/*
 * Stores on an entity a public list of timeout callbacks that can be edited.
 */
using System.Collections.Generic;
using Entitas.CodeGeneration.Attributes;
using Entitas;

[Entitas.CodeGeneration.Attributes.DontGenerateAttribute(false)]
public sealed class TimeoutsListenerComponent : IComponent {
    public System.Collections.Generic.List<ITimeoutsListener> value;
}
