/*
 * Gives an entity a public, mutable list of rummy start-countdown callbacks.
 */
using System.Collections.Generic;
using Entitas.CodeGeneration.Attributes;
using Entitas;

[Entitas.CodeGeneration.Attributes.DontGenerateAttribute(false)]
public sealed class RummyAnyStartCountDownListenerComponent : IComponent {
    public System.Collections.Generic.List<IRummyAnyStartCountDownListener> value;
}
