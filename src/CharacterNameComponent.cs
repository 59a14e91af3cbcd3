/*
 * Ludo entity's character name, stored as a string.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Ludo]
public class CharacterNameComponent : IComponent { public string Value; }
