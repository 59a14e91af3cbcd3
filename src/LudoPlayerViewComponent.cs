/*
 * Links a Ludo entity to its LudoPlayerViewHolder.
 */
using Entitas;

[Ludo]
public class LudoPlayerViewComponent : IComponent { public LudoPlayerViewHolder value; }
