/*
 * Ludo command component carrying one integer value.
 */
using Entitas;

[Ludo]
public class CollectBootCommandComponent : IComponent { public int value; }
