/*
 * Records a button click as an enum value on Ludo and Rummy entities.
 */
using Entitas;
using System;

[Ludo]
[Rummy]
public class ButtonClickComponent : IComponent { public Enum value;}
