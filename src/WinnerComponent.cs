/*
 * Valueless flag shared by the Ludo and Rummy contexts.
 */
using Entitas;

[Ludo]
[Rummy]
public class WinnerComponent : IComponent {}
