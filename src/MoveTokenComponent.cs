/*
 * Valueless Ludo flag component with no fields.
 */
using Entitas;

[Ludo]
public class MoveTokenComponent : IComponent {}
