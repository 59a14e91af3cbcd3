/// <summary>
/// Hands out one shared Entitas matcher for each Rummy component and wraps the library's AllOf and
/// AnyOf factories for RummyEntity. Each named property reads a private static field. On the first
/// read it builds an all-of matcher over a single index from RummyComponentsLookup, attaches the
/// lookup's name table and stores the result in that field. Every later read returns the stored
/// instance, and no code here sets the fields back to null. The four factory methods build a new
/// matcher on each call and do not attach the name table.
/// </summary>
public sealed class RummyMatcher {

    /// <summary>
    /// One backing field per property below. Each starts null, is filled by its own getter on first
    /// read and keeps that single instance for the rest of the process.
    /// </summary>
    private static Entitas.IMatcher<RummyEntity> _matcherAnyDeclaringListener;
    private static Entitas.IMatcher<RummyEntity> _matcherAnyDistributeCardListener;
    private static Entitas.IMatcher<RummyEntity> _matcherAnyPlayerSitOutListener;
    private static Entitas.IMatcher<RummyEntity> _matcherAnySelectedCardsListener;
    private static Entitas.IMatcher<RummyEntity> _matcherBootAmountSelected;
    private static Entitas.IMatcher<RummyEntity> _matcherButtonClick;
    private static Entitas.IMatcher<RummyEntity> _matcherCardRequested;
    private static Entitas.IMatcher<RummyEntity> _matcherCardSpawnPosition;
    private static Entitas.IMatcher<RummyEntity> _matcherCards;
    private static Entitas.IMatcher<RummyEntity> _matcherDeclared;
    private static Entitas.IMatcher<RummyEntity> _matcherDeclaredListener;
    private static Entitas.IMatcher<RummyEntity> _matcherDeclarer;
    private static Entitas.IMatcher<RummyEntity> _matcherDeclaring;
    private static Entitas.IMatcher<RummyEntity> _matcherDestroy;
    private static Entitas.IMatcher<RummyEntity> _matcherDiscardCardCommand;
    private static Entitas.IMatcher<RummyEntity> _matcherDiscardHistory;
    private static Entitas.IMatcher<RummyEntity> _matcherDiscardPile;
    private static Entitas.IMatcher<RummyEntity> _matcherDistributeCard;
    private static Entitas.IMatcher<RummyEntity> _matcherDropAmount;
    private static Entitas.IMatcher<RummyEntity> _matcherGameOver;
    private static Entitas.IMatcher<RummyEntity> _matcherGameRunning;
    private static Entitas.IMatcher<RummyEntity> _matcherGameState;
    private static Entitas.IMatcher<RummyEntity> _matcherHandHistory;
    private static Entitas.IMatcher<RummyEntity> _matcherHandId;
    private static Entitas.IMatcher<RummyEntity> _matcherJokerCard;
    private static Entitas.IMatcher<RummyEntity> _matcherLastHand;
    private static Entitas.IMatcher<RummyEntity> _matcherMySlot;
    private static Entitas.IMatcher<RummyEntity> _matcherNotification;
    private static Entitas.IMatcher<RummyEntity> _matcherPlayerActive;
    private static Entitas.IMatcher<RummyEntity> _matcherPlayerCards;
    private static Entitas.IMatcher<RummyEntity> _matcherPlayerCardsListener;
    private static Entitas.IMatcher<RummyEntity> _matcherPlayerChips;
    private static Entitas.IMatcher<RummyEntity> _matcherPlayer;
    private static Entitas.IMatcher<RummyEntity> _matcherPlayerDealer;
    private static Entitas.IMatcher<RummyEntity> _matcherPlayerId;
    private static Entitas.IMatcher<RummyEntity> _matcherPlayerLastAction;
    private static Entitas.IMatcher<RummyEntity> _matcherPlayerLastActionListener;
    private static Entitas.IMatcher<RummyEntity> _matcherPlayerName;
    private static Entitas.IMatcher<RummyEntity> _matcherPlayerPack;
    private static Entitas.IMatcher<RummyEntity> _matcherPlayerPackListener;
    private static Entitas.IMatcher<RummyEntity> _matcherPlayerPoints;
    private static Entitas.IMatcher<RummyEntity> _matcherPlayerPointsListener;
    private static Entitas.IMatcher<RummyEntity> _matcherPlayerProfilePic;
    private static Entitas.IMatcher<RummyEntity> _matcherPlayerSelf;
    private static Entitas.IMatcher<RummyEntity> _matcherPlayerSitOut;
    private static Entitas.IMatcher<RummyEntity> _matcherPlayerTurn;
    private static Entitas.IMatcher<RummyEntity> _matcherPlayerVariable;
    private static Entitas.IMatcher<RummyEntity> _matcherPlayerView;
    private static Entitas.IMatcher<RummyEntity> _matcherRefs;
    private static Entitas.IMatcher<RummyEntity> _matcherResetGame;
    private static Entitas.IMatcher<RummyEntity> _matcherResultDeclareCommand;
    private static Entitas.IMatcher<RummyEntity> _matcherRoomBoot;
    private static Entitas.IMatcher<RummyEntity> _matcherRoom;
    private static Entitas.IMatcher<RummyEntity> _matcherRoomVariable;
    private static Entitas.IMatcher<RummyEntity> _matcherRummyAnyGameOverListener;
    private static Entitas.IMatcher<RummyEntity> _matcherRummyAnyGameStateListener;
    private static Entitas.IMatcher<RummyEntity> _matcherRummyAnyHandIdListener;
    private static Entitas.IMatcher<RummyEntity> _matcherRummyAnyResetGameListener;
    private static Entitas.IMatcher<RummyEntity> _matcherRummyAnyRoomBootListener;
    private static Entitas.IMatcher<RummyEntity> _matcherRummyAnySlotListener;
    private static Entitas.IMatcher<RummyEntity> _matcherRummyAnyStartCountDownListener;
    private static Entitas.IMatcher<RummyEntity> _matcherRummyAnyTimeListener;
    private static Entitas.IMatcher<RummyEntity> _matcherRummyConfigs;
    private static Entitas.IMatcher<RummyEntity> _matcherRummyPlayerNameListener;
    private static Entitas.IMatcher<RummyEntity> _matcherRummyPlayerProfilePicListener;
    private static Entitas.IMatcher<RummyEntity> _matcherSelectedCards;
    private static Entitas.IMatcher<RummyEntity> _matcherSlot;
    private static Entitas.IMatcher<RummyEntity> _matcherStartCountDown;
    private static Entitas.IMatcher<RummyEntity> _matcherTakeCardCommand;
    private static Entitas.IMatcher<RummyEntity> _matcherTime;
    private static Entitas.IMatcher<RummyEntity> _matcherTurnArrangeCards;
    private static Entitas.IMatcher<RummyEntity> _matcherTurnTime;
    private static Entitas.IMatcher<RummyEntity> _matcherViewIndex;
    private static Entitas.IMatcher<RummyEntity> _matcherWinner;
    private static Entitas.IMatcher<RummyEntity> _matcherWinningAmount;

    /// <summary>
    /// Matches every entity that holds the AnyDeclaringListener component, whatever else it holds.
    /// The null check builds the matcher once. The cast to the concrete Matcher type is needed
    /// because only that type exposes componentNames, which lets the matcher show component names
    /// instead of bare indices.
    /// </summary>
    public static Entitas.IMatcher<RummyEntity> AnyDeclaringListener {
        get {
            if (_matcherAnyDeclaringListener == null) {
                var matcher = (Entitas.Matcher<RummyEntity>)Entitas.Matcher<RummyEntity>.AllOf(RummyComponentsLookup.AnyDeclaringListener);
                matcher.componentNames = RummyComponentsLookup.componentNames;
                _matcherAnyDeclaringListener = matcher;
            }

            return _matcherAnyDeclaringListener;
        }
    }
    
    /// <summary>
    /// Matches entities carrying the AnyDistributeCardListener component. Because AllOf is given a
    /// single index, an entity with that index plus any other components still matches.
    /// </summary>
    public static Entitas.IMatcher<RummyEntity> AnyDistributeCardListener {
        get {
            if (_matcherAnyDistributeCardListener == null) {
                var matcher = (Entitas.Matcher<RummyEntity>)Entitas.Matcher<RummyEntity>.AllOf(RummyComponentsLookup.AnyDistributeCardListener);
                matcher.componentNames = RummyComponentsLookup.componentNames;
                _matcherAnyDistributeCardListener = matcher;
            }

            return _matcherAnyDistributeCardListener;
        }
    }
    
    /// <summary>
    /// Cached matcher for AnyPlayerSitOutListener. The first read builds and stores it, and later
    /// reads return that same object, so anything keyed on the matcher sees one instance.
    /// </summary>
    public static Entitas.IMatcher<RummyEntity> AnyPlayerSitOutListener {
        get {
            if (_matcherAnyPlayerSitOutListener == null) {
                var matcher = (Entitas.Matcher<RummyEntity>)Entitas.Matcher<RummyEntity>.AllOf(RummyComponentsLookup.AnyPlayerSitOutListener);
                matcher.componentNames = RummyComponentsLookup.componentNames;
                _matcherAnyPlayerSitOutListener = matcher;
            }

            return _matcherAnyPlayerSitOutListener;
        }
    }
    
    /// <summary>
    /// Selects entities with the AnySelectedCardsListener component. The name table is attached
    /// before the field is assigned, so a caller never sees this matcher without it.
    /// </summary>
    public static Entitas.IMatcher<RummyEntity> AnySelectedCardsListener {
        get {
            if (_matcherAnySelectedCardsListener == null) {
                var matcher = (Entitas.Matcher<RummyEntity>)Entitas.Matcher<RummyEntity>.AllOf(RummyComponentsLookup.AnySelectedCardsListener);
                matcher.componentNames = RummyComponentsLookup.componentNames;
                _matcherAnySelectedCardsListener = matcher;
            }

            return _matcherAnySelectedCardsListener;
        }
    }
    
    /// <summary>
    /// Matches entities holding BootAmountSelected. The matcher tests only for the component's
    /// presence and does not look at any value inside it.
    /// </summary>
    public static Entitas.IMatcher<RummyEntity> BootAmountSelected {
        get {
            if (_matcherBootAmountSelected == null) {
                var matcher = (Entitas.Matcher<RummyEntity>)Entitas.Matcher<RummyEntity>.AllOf(RummyComponentsLookup.BootAmountSelected);
                matcher.componentNames = RummyComponentsLookup.componentNames;
                _matcherBootAmountSelected = matcher;
            }

            return _matcherBootAmountSelected;
        }
    }
    /// <summary>
    /// Matcher over the single ButtonClick index. Passing it to the AllOf overload that takes
    /// matchers merges its index with the others, for example ButtonClick with Destroy.
    /// </summary>
    public static Entitas.IMatcher<RummyEntity> ButtonClick {
        get {
            if (_matcherButtonClick == null) {
                var matcher = (Entitas.Matcher<RummyEntity>)Entitas.Matcher<RummyEntity>.AllOf(RummyComponentsLookup.ButtonClick);
                matcher.componentNames = RummyComponentsLookup.componentNames;
                _matcherButtonClick = matcher;
            }

            return _matcherButtonClick;
        }
    }
    /// <summary>
    /// Matches entities that hold CardRequested. The first read allocates the matcher and every
    /// later read reuses the cached instance.
    /// </summary>
    public static Entitas.IMatcher<RummyEntity> CardRequested {
        get {
            if (_matcherCardRequested == null) {
                var matcher = (Entitas.Matcher<RummyEntity>)Entitas.Matcher<RummyEntity>.AllOf(RummyComponentsLookup.CardRequested);
                matcher.componentNames = RummyComponentsLookup.componentNames;
                _matcherCardRequested = matcher;
            }

            return _matcherCardRequested;
        }
    }
    /// <summary>
    /// Matches any entity with CardSpawnPosition. An entity that has lost that component no longer
    /// satisfies this matcher.
    /// </summary>
    public static Entitas.IMatcher<RummyEntity> CardSpawnPosition {
        get {
            if (_matcherCardSpawnPosition == null) {
                var matcher = (Entitas.Matcher<RummyEntity>)Entitas.Matcher<RummyEntity>.AllOf(RummyComponentsLookup.CardSpawnPosition);
                matcher.componentNames = RummyComponentsLookup.componentNames;
                _matcherCardSpawnPosition = matcher;
            }

            return _matcherCardSpawnPosition;
        }
    }
    /// <summary>
    /// Matcher for the Cards component index from RummyComponentsLookup. If that index changes,
    /// this matcher follows it, because the index is read from the lookup when the matcher is first
    /// built.
    /// </summary>
    public static Entitas.IMatcher<RummyEntity> Cards {
        get {
            if (_matcherCards == null) {
                var matcher = (Entitas.Matcher<RummyEntity>)Entitas.Matcher<RummyEntity>.AllOf(RummyComponentsLookup.Cards);
                matcher.componentNames = RummyComponentsLookup.componentNames;
                _matcherCards = matcher;
            }

            return _matcherCards;
        }
    }
    /// <summary>
    /// Matches entities holding Declared. This is separate from DeclaredListener below: an entity
    /// with only the listener component does not match here.
    /// </summary>
    public static Entitas.IMatcher<RummyEntity> Declared {
        get {
            if (_matcherDeclared == null) {
                var matcher = (Entitas.Matcher<RummyEntity>)Entitas.Matcher<RummyEntity>.AllOf(RummyComponentsLookup.Declared);
                matcher.componentNames = RummyComponentsLookup.componentNames;
                _matcherDeclared = matcher;
            }

            return _matcherDeclared;
        }
    }
    /// <summary>
    /// Matches entities that hold the DeclaredListener component, which is a different index from
    /// Declared itself.
    /// </summary>
    public static Entitas.IMatcher<RummyEntity> DeclaredListener {
        get {
            if (_matcherDeclaredListener == null) {
                var matcher = (Entitas.Matcher<RummyEntity>)Entitas.Matcher<RummyEntity>.AllOf(RummyComponentsLookup.DeclaredListener);
                matcher.componentNames = RummyComponentsLookup.componentNames;
                _matcherDeclaredListener = matcher;
            }

            return _matcherDeclaredListener;
        }
    }
    /// <summary>
    /// Cached all-of matcher for the Declarer index. An entity must hold Declarer to match, and no
    /// other component is checked.
    /// </summary>
    public static Entitas.IMatcher<RummyEntity> Declarer {
        get {
            if (_matcherDeclarer == null) {
                var matcher = (Entitas.Matcher<RummyEntity>)Entitas.Matcher<RummyEntity>.AllOf(RummyComponentsLookup.Declarer);
                matcher.componentNames = RummyComponentsLookup.componentNames;
                _matcherDeclarer = matcher;
            }

            return _matcherDeclarer;
        }
    }
    /// <summary>
    /// Matches entities with Declaring. Its counterpart AnyDeclaringListener above uses a different
    /// index, so the two matchers select different entity sets.
    /// </summary>
    public static Entitas.IMatcher<RummyEntity> Declaring {
        get {
            if (_matcherDeclaring == null) {
                var matcher = (Entitas.Matcher<RummyEntity>)Entitas.Matcher<RummyEntity>.AllOf(RummyComponentsLookup.Declaring);
                matcher.componentNames = RummyComponentsLookup.componentNames;
                _matcherDeclaring = matcher;
            }

            return _matcherDeclaring;
        }
    }
    /// <summary>
    /// Matches entities holding Destroy. Like every property here, it checks for one component
    /// only; to require more, combine it through AllOf.
    /// </summary>
    public static Entitas.IMatcher<RummyEntity> Destroy {
        get {
            if (_matcherDestroy == null) {
                var matcher = (Entitas.Matcher<RummyEntity>)Entitas.Matcher<RummyEntity>.AllOf(RummyComponentsLookup.Destroy);
                matcher.componentNames = RummyComponentsLookup.componentNames;
                _matcherDestroy = matcher;
            }

            return _matcherDestroy;
        }
    }
    /// <summary>
    /// Selects entities that hold DiscardCardCommand. Once built, the stored matcher stays in use
    /// until the process ends, since nothing here clears the field.
    /// </summary>
    public static Entitas.IMatcher<RummyEntity> DiscardCardCommand {
        get {
            if (_matcherDiscardCardCommand == null) {
                var matcher = (Entitas.Matcher<RummyEntity>)Entitas.Matcher<RummyEntity>.AllOf(RummyComponentsLookup.DiscardCardCommand);
                matcher.componentNames = RummyComponentsLookup.componentNames;
                _matcherDiscardCardCommand = matcher;
            }

            return _matcherDiscardCardCommand;
        }
    }
    /// <summary>
    /// Matcher for entities with DiscardHistory. Building it performs a single lookup-index read,
    /// and repeated reads do not allocate again.
    /// </summary>
    public static Entitas.IMatcher<RummyEntity> DiscardHistory {
        get {
            if (_matcherDiscardHistory == null) {
                var matcher = (Entitas.Matcher<RummyEntity>)Entitas.Matcher<RummyEntity>.AllOf(RummyComponentsLookup.DiscardHistory);
                matcher.componentNames = RummyComponentsLookup.componentNames;
                _matcherDiscardHistory = matcher;
            }

            return _matcherDiscardHistory;
        }
    }
    /// <summary>
    /// Matches entities carrying DiscardPile, using the DiscardPile index from
    /// RummyComponentsLookup.
    /// </summary>
    public static Entitas.IMatcher<RummyEntity> DiscardPile {
        get {
            if (_matcherDiscardPile == null) {
                var matcher = (Entitas.Matcher<RummyEntity>)Entitas.Matcher<RummyEntity>.AllOf(RummyComponentsLookup.DiscardPile);
                matcher.componentNames = RummyComponentsLookup.componentNames;
                _matcherDiscardPile = matcher;
            }

            return _matcherDiscardPile;
        }
    }
    /// <summary>
    /// Matches entities holding DistributeCard. It is distinct from AnyDistributeCardListener,
    /// which matches the listener's own index.
    /// </summary>
    public static Entitas.IMatcher<RummyEntity> DistributeCard {
        get {
            if (_matcherDistributeCard == null) {
                var matcher = (Entitas.Matcher<RummyEntity>)Entitas.Matcher<RummyEntity>.AllOf(RummyComponentsLookup.DistributeCard);
                matcher.componentNames = RummyComponentsLookup.componentNames;
                _matcherDistributeCard = matcher;
            }

            return _matcherDistributeCard;
        }
    }
    /// <summary>
    /// Cached matcher for DropAmount. An entity without that component never matches, whatever its
    /// other components are.
    /// </summary>
    public static Entitas.IMatcher<RummyEntity> DropAmount {
        get {
            if (_matcherDropAmount == null) {
                var matcher = (Entitas.Matcher<RummyEntity>)Entitas.Matcher<RummyEntity>.AllOf(RummyComponentsLookup.DropAmount);
                matcher.componentNames = RummyComponentsLookup.componentNames;
                _matcherDropAmount = matcher;
            }

            return _matcherDropAmount;
        }
    }
    /// <summary>
    /// Matches entities with GameOver. RummyAnyGameOverListener further down uses a separate index
    /// and does not match the same entities.
    /// </summary>
    public static Entitas.IMatcher<RummyEntity> GameOver {
        get {
            if (_matcherGameOver == null) {
                var matcher = (Entitas.Matcher<RummyEntity>)Entitas.Matcher<RummyEntity>.AllOf(RummyComponentsLookup.GameOver);
                matcher.componentNames = RummyComponentsLookup.componentNames;
                _matcherGameOver = matcher;
            }

            return _matcherGameOver;
        }
    }
    /// <summary>
    /// Matcher over the GameRunning index. The first call stores the built matcher in its field
    /// before returning it.
    /// </summary>
    public static Entitas.IMatcher<RummyEntity> GameRunning {
        get {
            if (_matcherGameRunning == null) {
                var matcher = (Entitas.Matcher<RummyEntity>)Entitas.Matcher<RummyEntity>.AllOf(RummyComponentsLookup.GameRunning);
                matcher.componentNames = RummyComponentsLookup.componentNames;
                _matcherGameRunning = matcher;
            }

            return _matcherGameRunning;
        }
    }
    /// <summary>
    /// Selects entities holding GameState, one component index read from the lookup.
    /// </summary>
    public static Entitas.IMatcher<RummyEntity> GameState {
        get {
            if (_matcherGameState == null) {
                var matcher = (Entitas.Matcher<RummyEntity>)Entitas.Matcher<RummyEntity>.AllOf(RummyComponentsLookup.GameState);
                matcher.componentNames = RummyComponentsLookup.componentNames;
                _matcherGameState = matcher;
            }

            return _matcherGameState;
        }
    }
    /// <summary>
    /// Matches entities holding HandHistory. Combining it with HandId through AllOf(HandHistory,
    /// HandId) would require both components at once.
    /// </summary>
    public static Entitas.IMatcher<RummyEntity> HandHistory {
        get {
            if (_matcherHandHistory == null) {
                var matcher = (Entitas.Matcher<RummyEntity>)Entitas.Matcher<RummyEntity>.AllOf(RummyComponentsLookup.HandHistory);
                matcher.componentNames = RummyComponentsLookup.componentNames;
                _matcherHandHistory = matcher;
            }

            return _matcherHandHistory;
        }
    }
    /// <summary>
    /// Matches entities holding HandId, independent of the RummyAnyHandIdListener index.
    /// </summary>
    public static Entitas.IMatcher<RummyEntity> HandId {
        get {
            if (_matcherHandId == null) {
                var matcher = (Entitas.Matcher<RummyEntity>)Entitas.Matcher<RummyEntity>.AllOf(RummyComponentsLookup.HandId);
                matcher.componentNames = RummyComponentsLookup.componentNames;
                _matcherHandId = matcher;
            }

            return _matcherHandId;
        }
    }
    /// <summary>
    /// Cached matcher for JokerCard. Presence of the component decides the match; its contents are
    /// not inspected.
    /// </summary>
    public static Entitas.IMatcher<RummyEntity> JokerCard {
        get {
            if (_matcherJokerCard == null) {
                var matcher = (Entitas.Matcher<RummyEntity>)Entitas.Matcher<RummyEntity>.AllOf(RummyComponentsLookup.JokerCard);
                matcher.componentNames = RummyComponentsLookup.componentNames;
                _matcherJokerCard = matcher;
            }

            return _matcherJokerCard;
        }
    }
    /// <summary>
    /// Matches entities with LastHand, built from a single lookup index on the first read.
    /// </summary>
    public static Entitas.IMatcher<RummyEntity> LastHand {
        get {
            if (_matcherLastHand == null) {
                var matcher = (Entitas.Matcher<RummyEntity>)Entitas.Matcher<RummyEntity>.AllOf(RummyComponentsLookup.LastHand);
                matcher.componentNames = RummyComponentsLookup.componentNames;
                _matcherLastHand = matcher;
            }

            return _matcherLastHand;
        }
    }
    /// <summary>
    /// Matches entities holding MySlot. This is a different index from Slot, so an entity with only
    /// Slot does not match here.
    /// </summary>
    public static Entitas.IMatcher<RummyEntity> MySlot {
        get {
            if (_matcherMySlot == null) {
                var matcher = (Entitas.Matcher<RummyEntity>)Entitas.Matcher<RummyEntity>.AllOf(RummyComponentsLookup.MySlot);
                matcher.componentNames = RummyComponentsLookup.componentNames;
                _matcherMySlot = matcher;
            }

            return _matcherMySlot;
        }
    }
    /// <summary>
    /// Matcher for the Notification index. The name table attached here lets the matcher show a
    /// readable component name.
    /// </summary>
    public static Entitas.IMatcher<RummyEntity> Notification {
        get {
            if (_matcherNotification == null) {
                var matcher = (Entitas.Matcher<RummyEntity>)Entitas.Matcher<RummyEntity>.AllOf(RummyComponentsLookup.Notification);
                matcher.componentNames = RummyComponentsLookup.componentNames;
                _matcherNotification = matcher;
            }

            return _matcherNotification;
        }
    }
    /// <summary>
    /// Matches entities with PlayerActive. For example, an entity holding Player and PlayerActive
    /// matches this and also Player.
    /// </summary>
    public static Entitas.IMatcher<RummyEntity> PlayerActive {
        get {
            if (_matcherPlayerActive == null) {
                var matcher = (Entitas.Matcher<RummyEntity>)Entitas.Matcher<RummyEntity>.AllOf(RummyComponentsLookup.PlayerActive);
                matcher.componentNames = RummyComponentsLookup.componentNames;
                _matcherPlayerActive = matcher;
            }

            return _matcherPlayerActive;
        }
    }
    /// <summary>
    /// Matches entities holding PlayerCards. PlayerCardsListener is its own index and has its own
    /// matcher.
    /// </summary>
    public static Entitas.IMatcher<RummyEntity> PlayerCards {
        get {
            if (_matcherPlayerCards == null) {
                var matcher = (Entitas.Matcher<RummyEntity>)Entitas.Matcher<RummyEntity>.AllOf(RummyComponentsLookup.PlayerCards);
                matcher.componentNames = RummyComponentsLookup.componentNames;
                _matcherPlayerCards = matcher;
            }

            return _matcherPlayerCards;
        }
    }
    /// <summary>
    /// Matches entities that hold PlayerCardsListener, whether or not they also hold PlayerCards.
    /// </summary>
    public static Entitas.IMatcher<RummyEntity> PlayerCardsListener {
        get {
            if (_matcherPlayerCardsListener == null) {
                var matcher = (Entitas.Matcher<RummyEntity>)Entitas.Matcher<RummyEntity>.AllOf(RummyComponentsLookup.PlayerCardsListener);
                matcher.componentNames = RummyComponentsLookup.componentNames;
                _matcherPlayerCardsListener = matcher;
            }

            return _matcherPlayerCardsListener;
        }
    }
    /// <summary>
    /// Cached matcher over the PlayerChips index. The first read builds it and later reads reuse
    /// it.
    /// </summary>
    public static Entitas.IMatcher<RummyEntity> PlayerChips {
        get {
            if (_matcherPlayerChips == null) {
                var matcher = (Entitas.Matcher<RummyEntity>)Entitas.Matcher<RummyEntity>.AllOf(RummyComponentsLookup.PlayerChips);
                matcher.componentNames = RummyComponentsLookup.componentNames;
                _matcherPlayerChips = matcher;
            }

            return _matcherPlayerChips;
        }
    }
    /// <summary>
    /// Matches entities holding the Player component. Several Player-prefixed components below are
    /// separate indices, so holding Player alone does not satisfy their matchers.
    /// </summary>
    public static Entitas.IMatcher<RummyEntity> Player {
        get {
            if (_matcherPlayer == null) {
                var matcher = (Entitas.Matcher<RummyEntity>)Entitas.Matcher<RummyEntity>.AllOf(RummyComponentsLookup.Player);
                matcher.componentNames = RummyComponentsLookup.componentNames;
                _matcherPlayer = matcher;
            }

            return _matcherPlayer;
        }
    }
    /// <summary>
    /// Selects entities carrying PlayerDealer, one component index checked for presence only.
    /// </summary>
    public static Entitas.IMatcher<RummyEntity> PlayerDealer {
        get {
            if (_matcherPlayerDealer == null) {
                var matcher = (Entitas.Matcher<RummyEntity>)Entitas.Matcher<RummyEntity>.AllOf(RummyComponentsLookup.PlayerDealer);
                matcher.componentNames = RummyComponentsLookup.componentNames;
                _matcherPlayerDealer = matcher;
            }

            return _matcherPlayerDealer;
        }
    }
    /// <summary>
    /// Matches entities holding PlayerId, built once with the lookup's name table attached.
    /// </summary>
    public static Entitas.IMatcher<RummyEntity> PlayerId {
        get {
            if (_matcherPlayerId == null) {
                var matcher = (Entitas.Matcher<RummyEntity>)Entitas.Matcher<RummyEntity>.AllOf(RummyComponentsLookup.PlayerId);
                matcher.componentNames = RummyComponentsLookup.componentNames;
                _matcherPlayerId = matcher;
            }

            return _matcherPlayerId;
        }
    }
    /// <summary>
    /// Matches entities with PlayerLastAction, separate from the PlayerLastActionListener index
    /// that follows.
    /// </summary>
    public static Entitas.IMatcher<RummyEntity> PlayerLastAction {
        get {
            if (_matcherPlayerLastAction == null) {
                var matcher = (Entitas.Matcher<RummyEntity>)Entitas.Matcher<RummyEntity>.AllOf(RummyComponentsLookup.PlayerLastAction);
                matcher.componentNames = RummyComponentsLookup.componentNames;
                _matcherPlayerLastAction = matcher;
            }

            return _matcherPlayerLastAction;
        }
    }
    /// <summary>
    /// Matches entities that hold PlayerLastActionListener.
    /// </summary>
    public static Entitas.IMatcher<RummyEntity> PlayerLastActionListener {
        get {
            if (_matcherPlayerLastActionListener == null) {
                var matcher = (Entitas.Matcher<RummyEntity>)Entitas.Matcher<RummyEntity>.AllOf(RummyComponentsLookup.PlayerLastActionListener);
                matcher.componentNames = RummyComponentsLookup.componentNames;
                _matcherPlayerLastActionListener = matcher;
            }

            return _matcherPlayerLastActionListener;
        }
    }
    /// <summary>
    /// Matcher for PlayerName. RummyPlayerNameListener further down is a different index, so the
    /// two matchers are not interchangeable.
    /// </summary>
    public static Entitas.IMatcher<RummyEntity> PlayerName {
        get {
            if (_matcherPlayerName == null) {
                var matcher = (Entitas.Matcher<RummyEntity>)Entitas.Matcher<RummyEntity>.AllOf(RummyComponentsLookup.PlayerName);
                matcher.componentNames = RummyComponentsLookup.componentNames;
                _matcherPlayerName = matcher;
            }

            return _matcherPlayerName;
        }
    }
    /// <summary>
    /// Matches entities holding PlayerPack. The check is for presence only, not for any value the
    /// component holds.
    /// </summary>
    public static Entitas.IMatcher<RummyEntity> PlayerPack {
        get {
            if (_matcherPlayerPack == null) {
                var matcher = (Entitas.Matcher<RummyEntity>)Entitas.Matcher<RummyEntity>.AllOf(RummyComponentsLookup.PlayerPack);
                matcher.componentNames = RummyComponentsLookup.componentNames;
                _matcherPlayerPack = matcher;
            }

            return _matcherPlayerPack;
        }
    }
    /// <summary>
    /// Matches entities with the PlayerPackListener component.
    /// </summary>
    public static Entitas.IMatcher<RummyEntity> PlayerPackListener {
        get {
            if (_matcherPlayerPackListener == null) {
                var matcher = (Entitas.Matcher<RummyEntity>)Entitas.Matcher<RummyEntity>.AllOf(RummyComponentsLookup.PlayerPackListener);
                matcher.componentNames = RummyComponentsLookup.componentNames;
                _matcherPlayerPackListener = matcher;
            }

            return _matcherPlayerPackListener;
        }
    }
    /// <summary>
    /// Cached matcher for PlayerPoints. Pairing it with PlayerPointsListener through AllOf would
    /// require an entity to hold both.
    /// </summary>
    public static Entitas.IMatcher<RummyEntity> PlayerPoints {
        get {
            if (_matcherPlayerPoints == null) {
                var matcher = (Entitas.Matcher<RummyEntity>)Entitas.Matcher<RummyEntity>.AllOf(RummyComponentsLookup.PlayerPoints);
                matcher.componentNames = RummyComponentsLookup.componentNames;
                _matcherPlayerPoints = matcher;
            }

            return _matcherPlayerPoints;
        }
    }
    /// <summary>
    /// Matches entities that hold PlayerPointsListener.
    /// </summary>
    public static Entitas.IMatcher<RummyEntity> PlayerPointsListener {
        get {
            if (_matcherPlayerPointsListener == null) {
                var matcher = (Entitas.Matcher<RummyEntity>)Entitas.Matcher<RummyEntity>.AllOf(RummyComponentsLookup.PlayerPointsListener);
                matcher.componentNames = RummyComponentsLookup.componentNames;
                _matcherPlayerPointsListener = matcher;
            }

            return _matcherPlayerPointsListener;
        }
    }
    /// <summary>
    /// Matches entities holding PlayerProfilePic, which is a separate index from
    /// RummyPlayerProfilePicListener.
    /// </summary>
    public static Entitas.IMatcher<RummyEntity> PlayerProfilePic {
        get {
            if (_matcherPlayerProfilePic == null) {
                var matcher = (Entitas.Matcher<RummyEntity>)Entitas.Matcher<RummyEntity>.AllOf(RummyComponentsLookup.PlayerProfilePic);
                matcher.componentNames = RummyComponentsLookup.componentNames;
                _matcherPlayerProfilePic = matcher;
            }

            return _matcherPlayerProfilePic;
        }
    }
    /// <summary>
    /// Selects entities with PlayerSelf, built once from its lookup index.
    /// </summary>
    public static Entitas.IMatcher<RummyEntity> PlayerSelf {
        get {
            if (_matcherPlayerSelf == null) {
                var matcher = (Entitas.Matcher<RummyEntity>)Entitas.Matcher<RummyEntity>.AllOf(RummyComponentsLookup.PlayerSelf);
                matcher.componentNames = RummyComponentsLookup.componentNames;
                _matcherPlayerSelf = matcher;
            }

            return _matcherPlayerSelf;
        }
    }
    /// <summary>
    /// Matches entities holding PlayerSitOut. AnyPlayerSitOutListener near the top matches a
    /// different index.
    /// </summary>
    public static Entitas.IMatcher<RummyEntity> PlayerSitOut {
        get {
            if (_matcherPlayerSitOut == null) {
                var matcher = (Entitas.Matcher<RummyEntity>)Entitas.Matcher<RummyEntity>.AllOf(RummyComponentsLookup.PlayerSitOut);
                matcher.componentNames = RummyComponentsLookup.componentNames;
                _matcherPlayerSitOut = matcher;
            }

            return _matcherPlayerSitOut;
        }
    }
    /// <summary>
    /// Matcher over PlayerTurn. Reading it many times costs only a null check after the first read.
    /// </summary>
    public static Entitas.IMatcher<RummyEntity> PlayerTurn {
        get {
            if (_matcherPlayerTurn == null) {
                var matcher = (Entitas.Matcher<RummyEntity>)Entitas.Matcher<RummyEntity>.AllOf(RummyComponentsLookup.PlayerTurn);
                matcher.componentNames = RummyComponentsLookup.componentNames;
                _matcherPlayerTurn = matcher;
            }

            return _matcherPlayerTurn;
        }
    }
    /// <summary>
    /// Matches entities with PlayerVariable, checked for presence only.
    /// </summary>
    public static Entitas.IMatcher<RummyEntity> PlayerVariable {
        get {
            if (_matcherPlayerVariable == null) {
                var matcher = (Entitas.Matcher<RummyEntity>)Entitas.Matcher<RummyEntity>.AllOf(RummyComponentsLookup.PlayerVariable);
                matcher.componentNames = RummyComponentsLookup.componentNames;
                _matcherPlayerVariable = matcher;
            }

            return _matcherPlayerVariable;
        }
    }
    /// <summary>
    /// Matches entities holding PlayerView. The index comes from RummyComponentsLookup at first
    /// read.
    /// </summary>
    public static Entitas.IMatcher<RummyEntity> PlayerView {
        get {
            if (_matcherPlayerView == null) {
                var matcher = (Entitas.Matcher<RummyEntity>)Entitas.Matcher<RummyEntity>.AllOf(RummyComponentsLookup.PlayerView);
                matcher.componentNames = RummyComponentsLookup.componentNames;
                _matcherPlayerView = matcher;
            }

            return _matcherPlayerView;
        }
    }
    /// <summary>
    /// Cached matcher for Refs. An entity matches as long as it holds that one component.
    /// </summary>
    public static Entitas.IMatcher<RummyEntity> Refs {
        get {
            if (_matcherRefs == null) {
                var matcher = (Entitas.Matcher<RummyEntity>)Entitas.Matcher<RummyEntity>.AllOf(RummyComponentsLookup.Refs);
                matcher.componentNames = RummyComponentsLookup.componentNames;
                _matcherRefs = matcher;
            }

            return _matcherRefs;
        }
    }
    /// <summary>
    /// Matches entities with ResetGame, separate from the RummyAnyResetGameListener index.
    /// </summary>
    public static Entitas.IMatcher<RummyEntity> ResetGame {
        get {
            if (_matcherResetGame == null) {
                var matcher = (Entitas.Matcher<RummyEntity>)Entitas.Matcher<RummyEntity>.AllOf(RummyComponentsLookup.ResetGame);
                matcher.componentNames = RummyComponentsLookup.componentNames;
                _matcherResetGame = matcher;
            }

            return _matcherResetGame;
        }
    }
    /// <summary>
    /// Selects entities carrying ResultDeclareCommand.
    /// </summary>
    public static Entitas.IMatcher<RummyEntity> ResultDeclareCommand {
        get {
            if (_matcherResultDeclareCommand == null) {
                var matcher = (Entitas.Matcher<RummyEntity>)Entitas.Matcher<RummyEntity>.AllOf(RummyComponentsLookup.ResultDeclareCommand);
                matcher.componentNames = RummyComponentsLookup.componentNames;
                _matcherResultDeclareCommand = matcher;
            }

            return _matcherResultDeclareCommand;
        }
    }
    /// <summary>
    /// Matches entities holding RoomBoot. RummyAnyRoomBootListener uses its own index and its own
    /// cached field.
    /// </summary>
    public static Entitas.IMatcher<RummyEntity> RoomBoot {
        get {
            if (_matcherRoomBoot == null) {
                var matcher = (Entitas.Matcher<RummyEntity>)Entitas.Matcher<RummyEntity>.AllOf(RummyComponentsLookup.RoomBoot);
                matcher.componentNames = RummyComponentsLookup.componentNames;
                _matcherRoomBoot = matcher;
            }

            return _matcherRoomBoot;
        }
    }
    /// <summary>
    /// Matcher for the Room index. RoomBoot and RoomVariable are different indices, so this matcher
    /// does not select them.
    /// </summary>
    public static Entitas.IMatcher<RummyEntity> Room {
        get {
            if (_matcherRoom == null) {
                var matcher = (Entitas.Matcher<RummyEntity>)Entitas.Matcher<RummyEntity>.AllOf(RummyComponentsLookup.Room);
                matcher.componentNames = RummyComponentsLookup.componentNames;
                _matcherRoom = matcher;
            }

            return _matcherRoom;
        }
    }
    /// <summary>
    /// Matches entities holding RoomVariable, built once and reused.
    /// </summary>
    public static Entitas.IMatcher<RummyEntity> RoomVariable {
        get {
            if (_matcherRoomVariable == null) {
                var matcher = (Entitas.Matcher<RummyEntity>)Entitas.Matcher<RummyEntity>.AllOf(RummyComponentsLookup.RoomVariable);
                matcher.componentNames = RummyComponentsLookup.componentNames;
                _matcherRoomVariable = matcher;
            }

            return _matcherRoomVariable;
        }
    }
    /// <summary>
    /// Matches entities holding RummyAnyGameOverListener. The Rummy prefix here is part of the
    /// lookup constant's name as it stands.
    /// </summary>
    public static Entitas.IMatcher<RummyEntity> RummyAnyGameOverListener {
        get {
            if (_matcherRummyAnyGameOverListener == null) {
                var matcher = (Entitas.Matcher<RummyEntity>)Entitas.Matcher<RummyEntity>.AllOf(RummyComponentsLookup.RummyAnyGameOverListener);
                matcher.componentNames = RummyComponentsLookup.componentNames;
                _matcherRummyAnyGameOverListener = matcher;
            }

            return _matcherRummyAnyGameOverListener;
        }
    }
    
    /// <summary>
    /// Matches entities with RummyAnyGameStateListener, independent of the GameState matcher.
    /// </summary>
    public static Entitas.IMatcher<RummyEntity> RummyAnyGameStateListener {
        get {
            if (_matcherRummyAnyGameStateListener == null) {
                var matcher = (Entitas.Matcher<RummyEntity>)Entitas.Matcher<RummyEntity>.AllOf(RummyComponentsLookup.RummyAnyGameStateListener);
                matcher.componentNames = RummyComponentsLookup.componentNames;
                _matcherRummyAnyGameStateListener = matcher;
            }

            return _matcherRummyAnyGameStateListener;
        }
    }
    
    /// <summary>
    /// Cached matcher for RummyAnyHandIdListener.
    /// </summary>
    public static Entitas.IMatcher<RummyEntity> RummyAnyHandIdListener {
        get {
            if (_matcherRummyAnyHandIdListener == null) {
                var matcher = (Entitas.Matcher<RummyEntity>)Entitas.Matcher<RummyEntity>.AllOf(RummyComponentsLookup.RummyAnyHandIdListener);
                matcher.componentNames = RummyComponentsLookup.componentNames;
                _matcherRummyAnyHandIdListener = matcher;
            }

            return _matcherRummyAnyHandIdListener;
        }
    }
    
    /// <summary>
    /// Matches entities holding RummyAnyResetGameListener.
    /// </summary>
    public static Entitas.IMatcher<RummyEntity> RummyAnyResetGameListener {
        get {
            if (_matcherRummyAnyResetGameListener == null) {
                var matcher = (Entitas.Matcher<RummyEntity>)Entitas.Matcher<RummyEntity>.AllOf(RummyComponentsLookup.RummyAnyResetGameListener);
                matcher.componentNames = RummyComponentsLookup.componentNames;
                _matcherRummyAnyResetGameListener = matcher;
            }

            return _matcherRummyAnyResetGameListener;
        }
    }
    
    /// <summary>
    /// Matches entities carrying RummyAnyRoomBootListener.
    /// </summary>
    public static Entitas.IMatcher<RummyEntity> RummyAnyRoomBootListener {
        get {
            if (_matcherRummyAnyRoomBootListener == null) {
                var matcher = (Entitas.Matcher<RummyEntity>)Entitas.Matcher<RummyEntity>.AllOf(RummyComponentsLookup.RummyAnyRoomBootListener);
                matcher.componentNames = RummyComponentsLookup.componentNames;
                _matcherRummyAnyRoomBootListener = matcher;
            }

            return _matcherRummyAnyRoomBootListener;
        }
    }
    
    /// <summary>
    /// Matches entities with RummyAnySlotListener. Neither Slot nor MySlot satisfies it.
    /// </summary>
    public static Entitas.IMatcher<RummyEntity> RummyAnySlotListener {
        get {
            if (_matcherRummyAnySlotListener == null) {
                var matcher = (Entitas.Matcher<RummyEntity>)Entitas.Matcher<RummyEntity>.AllOf(RummyComponentsLookup.RummyAnySlotListener);
                matcher.componentNames = RummyComponentsLookup.componentNames;
                _matcherRummyAnySlotListener = matcher;
            }

            return _matcherRummyAnySlotListener;
        }
    }
    
    /// <summary>
    /// Matches entities holding RummyAnyStartCountDownListener, separate from StartCountDown.
    /// </summary>
    public static Entitas.IMatcher<RummyEntity> RummyAnyStartCountDownListener {
        get {
            if (_matcherRummyAnyStartCountDownListener == null) {
                var matcher = (Entitas.Matcher<RummyEntity>)Entitas.Matcher<RummyEntity>.AllOf(RummyComponentsLookup.RummyAnyStartCountDownListener);
                matcher.componentNames = RummyComponentsLookup.componentNames;
                _matcherRummyAnyStartCountDownListener = matcher;
            }

            return _matcherRummyAnyStartCountDownListener;
        }
    }
    
    /// <summary>
    /// Matches entities with RummyAnyTimeListener, separate from Time and TurnTime.
    /// </summary>
    public static Entitas.IMatcher<RummyEntity> RummyAnyTimeListener {
        get {
            if (_matcherRummyAnyTimeListener == null) {
                var matcher = (Entitas.Matcher<RummyEntity>)Entitas.Matcher<RummyEntity>.AllOf(RummyComponentsLookup.RummyAnyTimeListener);
                matcher.componentNames = RummyComponentsLookup.componentNames;
                _matcherRummyAnyTimeListener = matcher;
            }

            return _matcherRummyAnyTimeListener;
        }
    }
    /// <summary>
    /// Matches entities holding RummyConfigs, one index checked for presence.
    /// </summary>
    public static Entitas.IMatcher<RummyEntity> RummyConfigs {
        get {
            if (_matcherRummyConfigs == null) {
                var matcher = (Entitas.Matcher<RummyEntity>)Entitas.Matcher<RummyEntity>.AllOf(RummyComponentsLookup.RummyConfigs);
                matcher.componentNames = RummyComponentsLookup.componentNames;
                _matcherRummyConfigs = matcher;
            }

            return _matcherRummyConfigs;
        }
    }
    /// <summary>
    /// Matches entities holding RummyPlayerNameListener. An entity with only PlayerName does not
    /// match here.
    /// </summary>
    public static Entitas.IMatcher<RummyEntity> RummyPlayerNameListener {
        get {
            if (_matcherRummyPlayerNameListener == null) {
                var matcher = (Entitas.Matcher<RummyEntity>)Entitas.Matcher<RummyEntity>.AllOf(RummyComponentsLookup.RummyPlayerNameListener);
                matcher.componentNames = RummyComponentsLookup.componentNames;
                _matcherRummyPlayerNameListener = matcher;
            }

            return _matcherRummyPlayerNameListener;
        }
    }
    /// <summary>
    /// Matches entities carrying RummyPlayerProfilePicListener.
    /// </summary>
    public static Entitas.IMatcher<RummyEntity> RummyPlayerProfilePicListener {
        get {
            if (_matcherRummyPlayerProfilePicListener == null) {
                var matcher = (Entitas.Matcher<RummyEntity>)Entitas.Matcher<RummyEntity>.AllOf(RummyComponentsLookup.RummyPlayerProfilePicListener);
                matcher.componentNames = RummyComponentsLookup.componentNames;
                _matcherRummyPlayerProfilePicListener = matcher;
            }

            return _matcherRummyPlayerProfilePicListener;
        }
    }
    /// <summary>
    /// Matches entities holding SelectedCards, independent of the AnySelectedCardsListener index.
    /// </summary>
    public static Entitas.IMatcher<RummyEntity> SelectedCards {
        get {
            if (_matcherSelectedCards == null) {
                var matcher = (Entitas.Matcher<RummyEntity>)Entitas.Matcher<RummyEntity>.AllOf(RummyComponentsLookup.SelectedCards);
                matcher.componentNames = RummyComponentsLookup.componentNames;
                _matcherSelectedCards = matcher;
            }

            return _matcherSelectedCards;
        }
    }
    /// <summary>
    /// Matcher over the Slot index. Combining it with RummyAnySlotListener through AllOf would
    /// require both components.
    /// </summary>
    public static Entitas.IMatcher<RummyEntity> Slot {
        get {
            if (_matcherSlot == null) {
                var matcher = (Entitas.Matcher<RummyEntity>)Entitas.Matcher<RummyEntity>.AllOf(RummyComponentsLookup.Slot);
                matcher.componentNames = RummyComponentsLookup.componentNames;
                _matcherSlot = matcher;
            }

            return _matcherSlot;
        }
    }
    /// <summary>
    /// Matches entities holding StartCountDown.
    /// </summary>
    public static Entitas.IMatcher<RummyEntity> StartCountDown {
        get {
            if (_matcherStartCountDown == null) {
                var matcher = (Entitas.Matcher<RummyEntity>)Entitas.Matcher<RummyEntity>.AllOf(RummyComponentsLookup.StartCountDown);
                matcher.componentNames = RummyComponentsLookup.componentNames;
                _matcherStartCountDown = matcher;
            }

            return _matcherStartCountDown;
        }
    }
    /// <summary>
    /// Matches entities with TakeCardCommand, built lazily on the first read and cached.
    /// </summary>
    public static Entitas.IMatcher<RummyEntity> TakeCardCommand {
        get {
            if (_matcherTakeCardCommand == null) {
                var matcher = (Entitas.Matcher<RummyEntity>)Entitas.Matcher<RummyEntity>.AllOf(RummyComponentsLookup.TakeCardCommand);
                matcher.componentNames = RummyComponentsLookup.componentNames;
                _matcherTakeCardCommand = matcher;
            }

            return _matcherTakeCardCommand;
        }
    }
    /// <summary>
    /// Matches entities holding Time. TurnTime is a separate index with its own matcher.
    /// </summary>
    public static Entitas.IMatcher<RummyEntity> Time {
        get {
            if (_matcherTime == null) {
                var matcher = (Entitas.Matcher<RummyEntity>)Entitas.Matcher<RummyEntity>.AllOf(RummyComponentsLookup.Time);
                matcher.componentNames = RummyComponentsLookup.componentNames;
                _matcherTime = matcher;
            }

            return _matcherTime;
        }
    }
    /// <summary>
    /// Matches entities carrying TurnArrangeCards.
    /// </summary>
    public static Entitas.IMatcher<RummyEntity> TurnArrangeCards {
        get {
            if (_matcherTurnArrangeCards == null) {
                var matcher = (Entitas.Matcher<RummyEntity>)Entitas.Matcher<RummyEntity>.AllOf(RummyComponentsLookup.TurnArrangeCards);
                matcher.componentNames = RummyComponentsLookup.componentNames;
                _matcherTurnArrangeCards = matcher;
            }

            return _matcherTurnArrangeCards;
        }
    }
    /// <summary>
    /// Matches entities holding TurnTime.
    /// </summary>
    public static Entitas.IMatcher<RummyEntity> TurnTime {
        get {
            if (_matcherTurnTime == null) {
                var matcher = (Entitas.Matcher<RummyEntity>)Entitas.Matcher<RummyEntity>.AllOf(RummyComponentsLookup.TurnTime);
                matcher.componentNames = RummyComponentsLookup.componentNames;
                _matcherTurnTime = matcher;
            }

            return _matcherTurnTime;
        }
    }
    /// <summary>
    /// Cached matcher for the ViewIndex component.
    /// </summary>
    public static Entitas.IMatcher<RummyEntity> ViewIndex {
        get {
            if (_matcherViewIndex == null) {
                var matcher = (Entitas.Matcher<RummyEntity>)Entitas.Matcher<RummyEntity>.AllOf(RummyComponentsLookup.ViewIndex);
                matcher.componentNames = RummyComponentsLookup.componentNames;
                _matcherViewIndex = matcher;
            }

            return _matcherViewIndex;
        }
    }
    /// <summary>
    /// Matches entities holding Winner. WinningAmount is a different index, so holding Winner alone
    /// does not satisfy that matcher.
    /// </summary>
    public static Entitas.IMatcher<RummyEntity> Winner {
        get {
            if (_matcherWinner == null) {
                var matcher = (Entitas.Matcher<RummyEntity>)Entitas.Matcher<RummyEntity>.AllOf(RummyComponentsLookup.Winner);
                matcher.componentNames = RummyComponentsLookup.componentNames;
                _matcherWinner = matcher;
            }

            return _matcherWinner;
        }
    }
    /// <summary>
    /// Matches entities holding WinningAmount, the last of the cached single-index matchers.
    /// </summary>
    public static Entitas.IMatcher<RummyEntity> WinningAmount {
        get {
            if (_matcherWinningAmount == null) {
                var matcher = (Entitas.Matcher<RummyEntity>)Entitas.Matcher<RummyEntity>.AllOf(RummyComponentsLookup.WinningAmount);
                matcher.componentNames = RummyComponentsLookup.componentNames;
                _matcherWinningAmount = matcher;
            }

            return _matcherWinningAmount;
        }
    }

    /// <summary>
    /// Builds a new all-of matcher straight from raw component indices, with no caching. Entitas
    /// drops repeated indices, so AllOf(3, 3) needs only index 3. Unlike the properties, this
    /// overload does not attach RummyComponentsLookup.componentNames.
    /// </summary>
    public static Entitas.IAllOfMatcher<RummyEntity> AllOf(params int[] indices) {
        return Entitas.Matcher<RummyEntity>.AllOf(indices);
    }

    /// <summary>
    /// Merges the index of each given matcher into one new all-of matcher, for example
    /// AllOf(Player, PlayerTurn) to select players holding PlayerTurn. Entitas expects each passed
    /// matcher to carry exactly one index, which every property above does, and throws on matchers
    /// that carry more.
    /// </summary>
    public static Entitas.IAllOfMatcher<RummyEntity> AllOf(params Entitas.IMatcher<RummyEntity>[] matchers) {
        return Entitas.Matcher<RummyEntity>.AllOf(matchers);
    }

    /// <summary>
    /// Builds a new any-of matcher from raw indices. An entity matches when it holds at least one
    /// of them, so AnyOf(a, b) selects entities with a, with b, or with both.
    /// </summary>
    public static Entitas.IAnyOfMatcher<RummyEntity> AnyOf(params int[] indices) {
        return Entitas.Matcher<RummyEntity>.AnyOf(indices);
    }

    /// <summary>
    /// Combines single-index matchers into an any-of matcher, such as AnyOf(Winner, Declarer). The
    /// same one-index-per-matcher rule applies as for the AllOf overload above. A new instance is
    /// returned on every call.
    /// </summary>
    public static Entitas.IAnyOfMatcher<RummyEntity> AnyOf(params Entitas.IMatcher<RummyEntity>[] matchers) {
        return Entitas.Matcher<RummyEntity>.AnyOf(matchers);
    }
}
