/*
 * Valueless flag component in both the Ludo and Rummy contexts.
 */
using Entitas;

[Ludo]
[Rummy]
public sealed class PlayerComponent : IComponent {}
