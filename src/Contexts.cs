/*
 * Builds and owns the login, ludo, network and rummy contexts, which are reachable through a
 * shared instance that is created lazily on first read. The constructor creates all four contexts
 * first. It then uses reflection to invoke every public method marked PostConstructor, and this is
 * how InitializeEntityIndices runs once the ludo and rummy contexts already exist. Reset clears
 * each context in turn.
 */
using System;
using System.Linq;
using Entitas;
using Entitas.CodeGeneration.Attributes;

public class Contexts : IContexts {
    static Contexts _sharedInstance;
    /// <summary>
    /// Name under which the player-id primary indices are registered and later looked up by
    /// ContextsExtensions.
    /// </summary>
    public const string PlayerId = "PlayerId";
    public static Contexts sharedInstance {
        get {
            if (_sharedInstance == null)  {
                _sharedInstance = new Contexts();
            }

            return _sharedInstance;
        }
        set { _sharedInstance = value; }
    }
    public LoginContext login { get; set; }
    public LudoContext ludo { get; set; }
    public NetworkContext network { get; set; }
    public RummyContext rummy { get; set; }

    public IContext[] allContexts { get { return new IContext [] { login, ludo, network, rummy }; } }
    public Contexts() {
        login = new LoginContext();
        ludo = new LudoContext();
        network = new NetworkContext();
        rummy = new RummyContext();

        var postConstructors = GetType().GetMethods()
            .Where(method => Attribute.IsDefined(method, typeof(PostConstructorAttribute)));

        foreach (var method in postConstructors)
        {
            method.Invoke(this, null);
        }
    }

    public void Reset() {
        foreach (var context in allContexts) {
            context.Reset();
        }
    }

    [PostConstructor]
    public void InitializeEntityIndices() {
        // Because the index is primary, each id string may map to only one entity per context.
        ludo.AddEntityIndex(new PrimaryEntityIndex<LudoEntity, string>(PlayerId, ludo.GetGroup(LudoMatcher.PlayerId), (e, c) => ((PlayerIdComponent)c).Value));
        rummy.AddEntityIndex(new PrimaryEntityIndex<RummyEntity, string>(PlayerId, rummy.GetGroup(RummyMatcher.PlayerId), (e, c) => ((PlayerIdComponent)c).Value));
    }
}
