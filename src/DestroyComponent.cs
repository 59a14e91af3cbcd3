/*
 * Valueless flag component shared by the Login, Rummy, Ludo and Network contexts.
 */
using Entitas;

[Login][Rummy][Ludo][Network]
public class DestroyComponent : IComponent {}
