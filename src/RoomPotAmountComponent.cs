/*
 * Ludo integer pot amount, and changes to it notify Any listeners.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Ludo]
[Event(EventTarget.Any)]
public class RoomPotAmountComponent : IComponent {
    public int value;
}
