/*
 * Ludo integer timeout count, and changes to it notify that entity's own listeners.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Ludo]
[Event(EventTarget.Self)]
public class TimeoutsComponent : IComponent {
    public int Value;
}
