/*
 * Holds an entity's rummy profile-pic callbacks in a public list that can be changed directly.
 */
using System.Collections.Generic;
using Entitas.CodeGeneration.Attributes;
using Entitas;

[Entitas.CodeGeneration.Attributes.DontGenerateAttribute(false)]
public sealed class RummyPlayerProfilePicListenerComponent : IComponent {
    public System.Collections.Generic.List<IRummyPlayerProfilePicListener> value;
}
