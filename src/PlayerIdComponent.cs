/*
 * String player id, and Contexts builds a primary index keyed on Value.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Ludo]
[Rummy]
public class PlayerIdComponent : IComponent { [PrimaryEntityIndex]public string Value; }
