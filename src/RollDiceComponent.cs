/*
 * Valueless Ludo flag component with no data.
 */
using Entitas;

[Ludo]
public class RollDiceComponent : IComponent {}
