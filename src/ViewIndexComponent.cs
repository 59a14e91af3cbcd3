/*
 * Integer view index stored on Ludo or Rummy entities.
 */
using Entitas;

[Ludo]
[Rummy]
public class ViewIndexComponent : IComponent { public int value; }
