/*
 * Looks up a Ludo or Rummy entity by player id through the primary index that Contexts registers
 * under PlayerId, and returns null when no entity has that id.
 */
using Entitas;

public static class ContextsExtensions {
    public static LudoEntity GetEntityWithPlayerId(this LudoContext context, string Value) {
        return ((PrimaryEntityIndex<LudoEntity, string>)context.GetEntityIndex(Contexts.PlayerId)).GetEntity(Value);
    }
    public static RummyEntity GetEntityWithPlayerId(this RummyContext context, string Value) {
        return ((PrimaryEntityIndex<RummyEntity, string>)context.GetEntityIndex(Contexts.PlayerId)).GetEntity(Value);
    }
}
