/*
 * Groups the ludo event systems into one Feature so they run together. A Feature runs its children
 * in the order they were added, so each frame asset listeners fire first and timeout listeners
 * last.
 */
using Entitas;

public sealed class LudoEventSystems : Feature {

    public LudoEventSystems(Contexts contexts) {
        Add(new AnyAssetEventSystem(contexts));
        Add(new LudoAnyGameOverEventSystem(contexts));
        Add(new LudoAnyGameStateEventSystem(contexts));
        Add(new LudoAnyHandIdEventSystem(contexts));
        Add(new LudoPlayerNameEventSystem(contexts));
        Add(new LudoPlayerProfilePicEventSystem(contexts));
        Add(new LudoAnyResetGameEventSystem(contexts));
        Add(new LudoAnyRoomBootEventSystem(contexts));
        Add(new AnyRoomPotAmountEventSystem(contexts));
        Add(new LudoAnySlotEventSystem(contexts));
        Add(new LudoAnyStartCountDownEventSystem(contexts));
        Add(new LudoAnyTimeEventSystem(contexts));
        Add(new TimeoutsEventSystem(contexts));
    }
}
