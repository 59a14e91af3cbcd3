/*
 * Valueless flag usable on both Ludo and Rummy entities.
 */
using Entitas;

[Ludo]
[Rummy]
public class GameRunningComponent : IComponent {}
