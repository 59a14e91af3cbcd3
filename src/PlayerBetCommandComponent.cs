/*
 * Ludo command pairing a string id with an integer bet.
 */
using Entitas;

[Ludo]
public class PlayerBetCommandComponent : IComponent { public string id; public int bet; }
