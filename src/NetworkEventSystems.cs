/*
 * Bundles the network event systems into one Feature that runs them in the listed order, so double
 * variables are dispatched before int ones.
 */
using Entitas;

public sealed class NetworkEventSystems : Feature {

    public NetworkEventSystems(Contexts contexts) {
        Add(new AnyDoubleVarEventSystem(contexts));
        Add(new AnyIntVarEventSystem(contexts));
        Add(new AnyPingPongCommandEventSystem(contexts));
        Add(new AnySFSArrayVarEventSystem(contexts));
        Add(new AnySFSObjectVarEventSystem(contexts));
        Add(new AnyUserCountEventSystem(contexts));
    }
}
