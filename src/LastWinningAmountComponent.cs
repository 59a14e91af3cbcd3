/*
 * Integer last winning amount stored on a Ludo entity.
 */
using Entitas;

[Ludo]
public class LastWinningAmountComponent : IComponent { public int value; }
