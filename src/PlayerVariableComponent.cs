/*
 * SmartFox UserVariable, paired with the string userId it belongs to.
 */
using Entitas;
using Sfs2X.Entities;
using Sfs2X.Entities.Variables;

[Ludo]
[Rummy]
public class PlayerVariableComponent : IComponent { public string userId;public UserVariable value; }
