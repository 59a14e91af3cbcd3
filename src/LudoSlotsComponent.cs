/*
 * Unique list of Ludo player view holders, carried by at most one entity.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Ludo]
[Unique]
public class LudoSlotsComponent : IComponent { public List<LudoPlayerViewHolder> value; }
