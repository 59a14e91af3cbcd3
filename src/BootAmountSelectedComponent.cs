/*
 * Float boot amount selected, stored on Ludo and Rummy entities.
 */
using Entitas;

[Ludo]
[Rummy]
public class BootAmountSelectedComponent : IComponent { public float value; }
