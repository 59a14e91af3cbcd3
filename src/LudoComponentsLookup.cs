/// <summary>
/// Gives every component type in the Ludo context a fixed integer index, and lists the component's
/// short name and System.Type at those same indices. LudoContext passes TotalComponents and both
/// arrays to its base constructor, so each entity holds one component slot per index, and labels in
/// messages come from componentNames. The constants, the two arrays and TotalComponents only work
/// as a set: entry i of each array must describe the component whose constant is i.
/// </summary>
public static class LudoComponentsLookup {
    /// <summary>
    /// Indices start at 0 and run without gaps, because each one addresses a slot in a per-entity
    /// array sized by TotalComponents.
    /// </summary>
    public const int AnyAssetListener = 0;
    public const int AnyRoomPotAmountListener = 1;
    public const int Asset = 2;
    public const int BootAmountSelected = 3;
    public const int ButtonClick = 4;
    public const int CharacterName = 5;
    public const int CollectBootCommand = 6;
    /// <summary>
    /// Configs = 7 means componentNames[7] must be "Configs" and componentTypes[7] must be
    /// ConfigsComponent; an off-by-one in either array would attach the wrong name or type to that
    /// slot.
    /// </summary>
    public const int Configs = 7;
    public const int Destroy = 8;
    public const int EnableRoll = 9;
    public const int GameOver = 10;
    public const int GameRunning = 11;
    public const int GameState = 12;
    public const int HandId = 13;
    public const int LastWinningAmount = 14;
    public const int LastDiceNumber = 15;
    public const int LastTokenNumber = 16;
    /// <summary>
    /// Tokens sits right after LastTokenNumber and, like LastDiceNumber and LastTokenNumber, maps
    /// to a type in the Ludo namespace, while its listed name drops both the namespace and the
    /// Component suffix.
    /// </summary>
    public const int Tokens = 17;
    public const int LudoAnyGameOverListener = 18;
    public const int LudoAnyGameStateListener = 19;
    public const int LudoAnyHandIdListener = 20;
    public const int LudoAnyResetGameListener = 21;
    public const int LudoAnyRoomBootListener = 22;
    public const int LudoAnySlotListener = 23;
    public const int LudoAnyStartCountDownListener = 24;
    public const int LudoAnyTimeListener = 25;
    public const int LudoPlayerNameListener = 26;
    public const int LudoPlayerProfilePicListener = 27;
    public const int LudoPlayerView = 28;
    public const int LudoSlots = 29;
    public const int MoveToken = 30;
    public const int MySlot = 31;
    public const int Notification = 32;
    public const int PlayerActive = 33;
    public const int PlayerBetCommand = 34;
    public const int PlayerChips = 35;
    public const int Player = 36;
    public const int PlayerId = 37;
    public const int PlayerName = 38;
    public const int PlayerProfilePic = 39;
    /// <summary>
    /// PlayerSelf, like Room, carries no value in LudoContext, which treats it as a flag that is
    /// set whenever an entity carrying it exists.
    /// </summary>
    public const int PlayerSelf = 40;
    public const int PlayerTurn = 41;
    public const int PlayerTurnCount = 42;
    public const int PlayerVariable = 43;
    public const int PotAmount = 44;
    public const int PreviousDiceNumbers = 45;
    public const int ReferralCodeCommand = 46;
    public const int ResetGame = 47;
    public const int ResultDeclareCommand = 48;
    public const int Robot = 49;
    public const int RollDice = 50;
    public const int RoomBoot = 51;
    public const int Room = 52;
    public const int RoomPotAmount = 53;
    public const int RoomVariable = 54;
    public const int Slot = 55;
    public const int StartCountDown = 56;
    public const int TeenPattiRefs = 57;
    public const int Time = 58;
    public const int Timeouts = 59;
    public const int TimeoutsListener = 60;
    public const int View = 61;
    public const int ViewIndex = 62;
    public const int Winner = 63;
    /// <summary>
    /// WinRank at 64 is the highest index, one below TotalComponents.
    /// </summary>
    public const int WinRank = 64;

    /// <summary>
    /// Must equal the number of constants: 65 for indices 0 through 64. Adding a component means a
    /// new index, this count raised by one, and matching entries at the same position in
    /// componentNames and componentTypes; otherwise entity slots and labels fall out of step.
    /// </summary>
    public const int TotalComponents = 65;

    /// <summary>
    /// Position i holds the name for index i, for example componentNames[7] is "Configs" and
    /// componentNames[57] is "TeenPattiRefs"; the strings leave out the Component suffix and any
    /// namespace.
    /// </summary>
    public static readonly string[] componentNames = {
        "AnyAssetListener",
        "AnyRoomPotAmountListener",
        "Asset",
        "BootAmountSelected",
        "ButtonClick",
        "CharacterName",
        "CollectBootCommand",
        "Configs",
        "Destroy",
        "EnableRoll",
        "GameOver",
        "GameRunning",
        "GameState",
        "HandId",
        "LastWinningAmount",
        "LastDiceNumber",
        "LastTokenNumber",
        "Tokens",
        "LudoAnyGameOverListener",
        "LudoAnyGameStateListener",
        "LudoAnyHandIdListener",
        "LudoAnyResetGameListener",
        "LudoAnyRoomBootListener",
        "LudoAnySlotListener",
        "LudoAnyStartCountDownListener",
        "LudoAnyTimeListener",
        "LudoPlayerNameListener",
        "LudoPlayerProfilePicListener",
        "LudoPlayerView",
        "LudoSlots",
        "MoveToken",
        "MySlot",
        "Notification",
        "PlayerActive",
        "PlayerBetCommand",
        "PlayerChips",
        "Player",
        "PlayerId",
        "PlayerName",
        "PlayerProfilePic",
        "PlayerSelf",
        "PlayerTurn",
        "PlayerTurnCount",
        "PlayerVariable",
        "PotAmount",
        "PreviousDiceNumbers",
        "ReferralCodeCommand",
        "ResetGame",
        "ResultDeclareCommand",
        "Robot",
        "RollDice",
        "RoomBoot",
        "Room",
        "RoomPotAmount",
        "RoomVariable",
        "Slot",
        "StartCountDown",
        "TeenPattiRefs",
        "Time",
        "Timeouts",
        "TimeoutsListener",
        "View",
        "ViewIndex",
        "Winner",
        "WinRank"
    };

    /// <summary>
    /// Position i holds the type stored at index i, so componentTypes[31] is MySlotComponent,
    /// matching MySlot = 31; the array length must equal TotalComponents and the length of
    /// componentNames.
    /// </summary>
    public static readonly System.Type[] componentTypes = {
        typeof(AnyAssetListenerComponent),
        typeof(AnyRoomPotAmountListenerComponent),
        typeof(AssetComponent),
        typeof(BootAmountSelectedComponent),
        typeof(ButtonClickComponent),
        typeof(CharacterNameComponent),
        typeof(CollectBootCommandComponent),
        typeof(ConfigsComponent),
        typeof(DestroyComponent),
        typeof(EnableRollComponent),
        typeof(GameOverComponent),
        typeof(GameRunningComponent),
        typeof(GameStateComponent),
        typeof(HandIdComponent),
        typeof(LastWinningAmountComponent),
        typeof(Ludo.LastDiceNumberComponent),
        typeof(Ludo.LastTokenNumberComponent),
        typeof(Ludo.TokensComponent),
        typeof(LudoAnyGameOverListenerComponent),
        typeof(LudoAnyGameStateListenerComponent),
        typeof(LudoAnyHandIdListenerComponent),
        typeof(LudoAnyResetGameListenerComponent),
        typeof(LudoAnyRoomBootListenerComponent),
        typeof(LudoAnySlotListenerComponent),
        typeof(LudoAnyStartCountDownListenerComponent),
        typeof(LudoAnyTimeListenerComponent),
        typeof(LudoPlayerNameListenerComponent),
        typeof(LudoPlayerProfilePicListenerComponent),
        typeof(LudoPlayerViewComponent),
        typeof(LudoSlotsComponent),
        typeof(MoveTokenComponent),
        typeof(MySlotComponent),
        typeof(NotificationComponent),
        typeof(PlayerActiveComponent),
        typeof(PlayerBetCommandComponent),
        typeof(PlayerChipsComponent),
        typeof(PlayerComponent),
        typeof(PlayerIdComponent),
        typeof(PlayerNameComponent),
        typeof(PlayerProfilePicComponent),
        typeof(PlayerSelfComponent),
        typeof(PlayerTurnComponent),
        typeof(PlayerTurnCountComponent),
        typeof(PlayerVariableComponent),
        typeof(PotAmountComponent),
        typeof(PreviousDiceNumbersComponent),
        typeof(ReferralCodeCommandComponent),
        typeof(ResetGameComponent),
        typeof(ResultDeclareCommandComponent),
        typeof(RobotComponent),
        typeof(RollDiceComponent),
        typeof(RoomBootComponent),
        typeof(RoomComponent),
        typeof(RoomPotAmountComponent),
        typeof(RoomVariableComponent),
        typeof(SlotComponent),
        typeof(StartCountDownComponent),
        typeof(TeenPattiRefsComponent),
        typeof(TimeComponent),
        typeof(TimeoutsComponent),
        typeof(TimeoutsListenerComponent),
        typeof(ViewComponent),
        typeof(ViewIndexComponent),
        typeof(WinnerComponent),
        typeof(WinRankComponent)
    };
}
