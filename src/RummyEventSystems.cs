/*
 * Collects every rummy event system in one Feature, which runs them each frame in the order added.
 * DeclaredEventSystem is first, so per-entity Declared callbacks run before every broadcast to
 * Any-style listeners. Reordering these lines changes which listeners see their event first within
 * a frame.
 */
using Entitas;

public sealed class RummyEventSystems : Feature {

    public RummyEventSystems(Contexts contexts) {
        Add(new DeclaredEventSystem(contexts));
        Add(new AnyDeclaringEventSystem(contexts));
        Add(new AnyDistributeCardEventSystem(contexts));
        Add(new RummyAnyGameOverEventSystem(contexts));
        Add(new RummyAnyGameStateEventSystem(contexts));
        Add(new RummyAnyHandIdEventSystem(contexts));
        Add(new PlayerCardsEventSystem(contexts));
        Add(new PlayerLastActionEventSystem(contexts));
        Add(new RummyPlayerNameEventSystem(contexts));
        Add(new PlayerPackEventSystem(contexts));
        Add(new PlayerPointsEventSystem(contexts));
        Add(new RummyPlayerProfilePicEventSystem(contexts));
        Add(new AnyPlayerSitOutEventSystem(contexts));
        Add(new RummyAnyResetGameEventSystem(contexts));
        Add(new RummyAnyRoomBootEventSystem(contexts));
        Add(new AnySelectedCardsEventSystem(contexts));
        Add(new RummyAnySlotEventSystem(contexts));
        Add(new RummyAnyStartCountDownEventSystem(contexts));
        Add(new RummyAnyTimeEventSystem(contexts));
    }
}
