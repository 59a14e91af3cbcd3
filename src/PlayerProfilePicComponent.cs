/*
 * Profile picture string, and changes to it notify listeners on the same entity.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using System;

[Ludo]
[Rummy]
[Event(EventTarget.Self)]
public class PlayerProfilePicComponent : IComponent {
    public String Value;
}
