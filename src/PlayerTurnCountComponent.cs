/*
 * Integer turn count stored on a Ludo entity.
 */
using Entitas;

[Ludo]
public class PlayerTurnCountComponent : IComponent { public int value; }
