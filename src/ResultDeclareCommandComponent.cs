/*
 * Ludo and Rummy command that carries an isGameOver boolean.
 */
using Entitas;

[Ludo]
[Rummy]
public class ResultDeclareCommandComponent : IComponent { public bool isGameOver; }
