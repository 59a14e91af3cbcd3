/*
 * Valueless flag shared by Ludo and Rummy entities.
 */
using Entitas;

[Ludo]
[Rummy]
public class PlayerTurnComponent : IComponent {}
