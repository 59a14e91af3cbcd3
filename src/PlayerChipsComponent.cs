/*
 * Integer chip count stored on Ludo and Rummy entities.
 */
using Entitas;

[Ludo]
[Rummy]
public sealed class PlayerChipsComponent : IComponent { public int value; }
