/*
 * Supplies single-component entity filters for LudoEntity. Each filter is built the first time its
 * static property is read, then kept in a private static field so every later read returns that
 * same object. Every property wraps Entitas Matcher.AllOf with one component index and attaches
 * LudoComponentsLookup.componentNames, so a filter turned into a string shows the component's name
 * rather than a bare number. Systems ask a context for entities carrying one component by reading
 * these properties. The four AllOf and AnyOf methods at the end combine indices or these filters
 * into multi-component queries, and they build a new object on every call.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// Sealed and holding only static members, so there is never an instance. Each property passes its
/// component's LudoComponentsLookup index, that component's slot in LudoEntity's component arrays,
/// and the same index picks its name out of componentNames.
/// </summary>
public sealed class LudoMatcher {

	/// <summary>
	/// One cache slot for each property below, null until that property is first read. No code in
	/// this class ever sets a slot back to null, so each filter, once built, is kept for the rest
	/// of the program.
	/// </summary>
	static Entitas.IMatcher<LudoEntity> _matcherAnyAssetListener;
	static Entitas.IMatcher<LudoEntity> _matcherAnyRoomPotAmountListener;
	static Entitas.IMatcher<LudoEntity> _matcherAsset;
	static Entitas.IMatcher<LudoEntity> _matcherBootAmountSelected;
	static Entitas.IMatcher<LudoEntity> _matcherButtonClick;
	static Entitas.IMatcher<LudoEntity> _matcherCharacterName;
	static Entitas.IMatcher<LudoEntity> _matcherCollectBootCommand;
	static Entitas.IMatcher<LudoEntity> _matcherConfigs;
	static Entitas.IMatcher<LudoEntity> _matcherDestroy;
	static Entitas.IMatcher<LudoEntity> _matcherEnableRoll;
	static Entitas.IMatcher<LudoEntity> _matcherGameOver;
	static Entitas.IMatcher<LudoEntity> _matcherGameRunning;
	static Entitas.IMatcher<LudoEntity> _matcherGameState;
	static Entitas.IMatcher<LudoEntity> _matcherHandId;
	static Entitas.IMatcher<LudoEntity> _matcherLastDiceNumber;
	static Entitas.IMatcher<LudoEntity> _matcherLastTokenNumber;
	static Entitas.IMatcher<LudoEntity> _matcherLastWinningAmount;
	static Entitas.IMatcher<LudoEntity> _matcherLudoAnyGameOverListener;
	static Entitas.IMatcher<LudoEntity> _matcherLudoAnyGameStateListener;
	static Entitas.IMatcher<LudoEntity> _matcherLudoAnyHandIdListener;
	static Entitas.IMatcher<LudoEntity> _matcherLudoAnyResetGameListener;
	static Entitas.IMatcher<LudoEntity> _matcherLudoAnyRoomBootListener;
	static Entitas.IMatcher<LudoEntity> _matcherLudoAnySlotListener;
	static Entitas.IMatcher<LudoEntity> _matcherLudoAnyStartCountDownListener;
	static Entitas.IMatcher<LudoEntity> _matcherLudoAnyTimeListener;
	static Entitas.IMatcher<LudoEntity> _matcherLudoPlayerNameListener;
	static Entitas.IMatcher<LudoEntity> _matcherLudoPlayerProfilePicListener;
	static Entitas.IMatcher<LudoEntity> _matcherLudoPlayerView;
	static Entitas.IMatcher<LudoEntity> _matcherLudoSlots;
	static Entitas.IMatcher<LudoEntity> _matcherMoveToken;
	static Entitas.IMatcher<LudoEntity> _matcherMySlot;
	static Entitas.IMatcher<LudoEntity> _matcherNotification;
	static Entitas.IMatcher<LudoEntity> _matcherPlayerActive;
	static Entitas.IMatcher<LudoEntity> _matcherPlayerBetCommand;
	static Entitas.IMatcher<LudoEntity> _matcherPlayerChips;
	static Entitas.IMatcher<LudoEntity> _matcherPlayer;
	static Entitas.IMatcher<LudoEntity> _matcherPlayerId;
	static Entitas.IMatcher<LudoEntity> _matcherPlayerName;
	static Entitas.IMatcher<LudoEntity> _matcherPlayerProfilePic;
	static Entitas.IMatcher<LudoEntity> _matcherPlayerSelf;
	static Entitas.IMatcher<LudoEntity> _matcherPlayerTurn;
	static Entitas.IMatcher<LudoEntity> _matcherPlayerTurnCount;
	static Entitas.IMatcher<LudoEntity> _matcherPlayerVariable;
	static Entitas.IMatcher<LudoEntity> _matcherPotAmount;
	static Entitas.IMatcher<LudoEntity> _matcherPreviousDiceNumbers;
	static Entitas.IMatcher<LudoEntity> _matcherReferralCodeCommand;
	static Entitas.IMatcher<LudoEntity> _matcherResetGame;
	static Entitas.IMatcher<LudoEntity> _matcherResultDeclareCommand;
	static Entitas.IMatcher<LudoEntity> _matcherRobot;
	static Entitas.IMatcher<LudoEntity> _matcherRollDice;
	static Entitas.IMatcher<LudoEntity> _matcherRoomBoot;
	static Entitas.IMatcher<LudoEntity> _matcherRoom;
	static Entitas.IMatcher<LudoEntity> _matcherRoomPotAmount;
	static Entitas.IMatcher<LudoEntity> _matcherRoomVariable;
	static Entitas.IMatcher<LudoEntity> _matcherSlot;
	static Entitas.IMatcher<LudoEntity> _matcherStartCountDown;
	static Entitas.IMatcher<LudoEntity> _matcherTeenPattiRefs;
	static Entitas.IMatcher<LudoEntity> _matcherTime;
	static Entitas.IMatcher<LudoEntity> _matcherTimeouts;
	static Entitas.IMatcher<LudoEntity> _matcherTimeoutsListener;
	static Entitas.IMatcher<LudoEntity> _matcherTokens;
	static Entitas.IMatcher<LudoEntity> _matcherView;
	static Entitas.IMatcher<LudoEntity> _matcherViewIndex;
	static Entitas.IMatcher<LudoEntity> _matcherWinRank;
	static Entitas.IMatcher<LudoEntity> _matcherWinner;

	public static Entitas.IMatcher<LudoEntity> AnyAssetListener { get {
			// The null check means the first read builds the filter and every later read skips
			// straight to the return, handing out the identical object.
			if (_matcherAnyAssetListener == null) {
				// AllOf on index 0 requires that component and nothing else. The cast to the concrete
				// Matcher type is what gives access to componentNames on the next line.
				var matcher = (Entitas.Matcher<LudoEntity>)Entitas.Matcher<LudoEntity>.AllOf(LudoComponentsLookup.AnyAssetListener);
				// Names are read by the same index, so when this matcher is turned into a string
				// it shows componentNames[0] instead of the number 0.
				matcher.componentNames = LudoComponentsLookup.componentNames;
				// The field is assigned only after the names are attached, so the cached object
				// that later reads return already carries them.
				_matcherAnyAssetListener = matcher;
			}

			return _matcherAnyAssetListener;
		} }

	/// <summary>
	/// Index 1, built the same way as AnyAssetListener above; only the index passed to AllOf and
	/// the field that caches the result differ.
	/// </summary>
	public static Entitas.IMatcher<LudoEntity> AnyRoomPotAmountListener { get {
			if (_matcherAnyRoomPotAmountListener == null) {
				var matcher = (Entitas.Matcher<LudoEntity>)Entitas.Matcher<LudoEntity>.AllOf(LudoComponentsLookup.AnyRoomPotAmountListener);
				matcher.componentNames = LudoComponentsLookup.componentNames;
				_matcherAnyRoomPotAmountListener = matcher;
			}

			return _matcherAnyRoomPotAmountListener;
		} }

	/// <summary>
	/// Index 2. Asset and AnyAssetListener are separate filters on indices 2 and 0, so an entity
	/// can match one without matching the other.
	/// </summary>
	public static Entitas.IMatcher<LudoEntity> Asset { get {
			if (_matcherAsset == null) {
				var matcher = (Entitas.Matcher<LudoEntity>)Entitas.Matcher<LudoEntity>.AllOf(LudoComponentsLookup.Asset);
				matcher.componentNames = LudoComponentsLookup.componentNames;
				_matcherAsset = matcher;
			}

			return _matcherAsset;
		} }

	/// <summary>
	/// Index 3; selects entities that hold the BootAmountSelected component, whatever other
	/// components they also hold.
	/// </summary>
	public static Entitas.IMatcher<LudoEntity> BootAmountSelected { get {
			if (_matcherBootAmountSelected == null) {
				var matcher = (Entitas.Matcher<LudoEntity>)Entitas.Matcher<LudoEntity>.AllOf(LudoComponentsLookup.BootAmountSelected);
				matcher.componentNames = LudoComponentsLookup.componentNames;
				_matcherBootAmountSelected = matcher;
			}

			return _matcherBootAmountSelected;
		} }

	/// <summary>
	/// Index 4. A single-index AllOf ignores all other components, so ButtonClick entities carrying
	/// extra data still match.
	/// </summary>
	public static Entitas.IMatcher<LudoEntity> ButtonClick { get {
			if (_matcherButtonClick == null) {
				var matcher = (Entitas.Matcher<LudoEntity>)Entitas.Matcher<LudoEntity>.AllOf(LudoComponentsLookup.ButtonClick);
				matcher.componentNames = LudoComponentsLookup.componentNames;
				_matcherButtonClick = matcher;
			}

			return _matcherButtonClick;
		} }

	/// <summary>
	/// Index 5, cached in _matcherCharacterName after the first read.
	/// </summary>
	public static Entitas.IMatcher<LudoEntity> CharacterName { get {
			if (_matcherCharacterName == null) {
				var matcher = (Entitas.Matcher<LudoEntity>)Entitas.Matcher<LudoEntity>.AllOf(LudoComponentsLookup.CharacterName);
				matcher.componentNames = LudoComponentsLookup.componentNames;
				_matcherCharacterName = matcher;
			}

			return _matcherCharacterName;
		} }

	/// <summary>
	/// Index 6. CollectBootCommand and RoomBoot (51) are different indices, so neither filter
	/// selects the other's entities.
	/// </summary>
	public static Entitas.IMatcher<LudoEntity> CollectBootCommand { get {
			if (_matcherCollectBootCommand == null) {
				var matcher = (Entitas.Matcher<LudoEntity>)Entitas.Matcher<LudoEntity>.AllOf(LudoComponentsLookup.CollectBootCommand);
				matcher.componentNames = LudoComponentsLookup.componentNames;
				_matcherCollectBootCommand = matcher;
			}

			return _matcherCollectBootCommand;
		} }

	/// <summary>
	/// Index 7; the first read builds the filter and later reads reuse it.
	/// </summary>
	public static Entitas.IMatcher<LudoEntity> Configs { get {
			if (_matcherConfigs == null) {
				var matcher = (Entitas.Matcher<LudoEntity>)Entitas.Matcher<LudoEntity>.AllOf(LudoComponentsLookup.Configs);
				matcher.componentNames = LudoComponentsLookup.componentNames;
				_matcherConfigs = matcher;
			}

			return _matcherConfigs;
		} }

	/// <summary>
	/// Index 8. Any entity holding the Destroy component passes, regardless of what else it
	/// carries.
	/// </summary>
	public static Entitas.IMatcher<LudoEntity> Destroy { get {
			if (_matcherDestroy == null) {
				var matcher = (Entitas.Matcher<LudoEntity>)Entitas.Matcher<LudoEntity>.AllOf(LudoComponentsLookup.Destroy);
				matcher.componentNames = LudoComponentsLookup.componentNames;
				_matcherDestroy = matcher;
			}

			return _matcherDestroy;
		} }

	/// <summary>
	/// Index 9. EnableRoll and RollDice (50) are separate indices; AnyOf(9, 50) would take entities
	/// holding either one.
	/// </summary>
	public static Entitas.IMatcher<LudoEntity> EnableRoll { get {
			if (_matcherEnableRoll == null) {
				var matcher = (Entitas.Matcher<LudoEntity>)Entitas.Matcher<LudoEntity>.AllOf(LudoComponentsLookup.EnableRoll);
				matcher.componentNames = LudoComponentsLookup.componentNames;
				_matcherEnableRoll = matcher;
			}

			return _matcherEnableRoll;
		} }

	/// <summary>
	/// Index 10. This is distinct from LudoAnyGameOverListener at 18, so entities holding only the
	/// listener component are not selected here.
	/// </summary>
	public static Entitas.IMatcher<LudoEntity> GameOver { get {
			if (_matcherGameOver == null) {
				var matcher = (Entitas.Matcher<LudoEntity>)Entitas.Matcher<LudoEntity>.AllOf(LudoComponentsLookup.GameOver);
				matcher.componentNames = LudoComponentsLookup.componentNames;
				_matcherGameOver = matcher;
			}

			return _matcherGameOver;
		} }

	/// <summary>
	/// Index 11, built once and cached in _matcherGameRunning.
	/// </summary>
	public static Entitas.IMatcher<LudoEntity> GameRunning { get {
			if (_matcherGameRunning == null) {
				var matcher = (Entitas.Matcher<LudoEntity>)Entitas.Matcher<LudoEntity>.AllOf(LudoComponentsLookup.GameRunning);
				matcher.componentNames = LudoComponentsLookup.componentNames;
				_matcherGameRunning = matcher;
			}

			return _matcherGameRunning;
		} }

	/// <summary>
	/// Index 12. Its listener counterpart LudoAnyGameStateListener uses 19, a different component.
	/// </summary>
	public static Entitas.IMatcher<LudoEntity> GameState { get {
			if (_matcherGameState == null) {
				var matcher = (Entitas.Matcher<LudoEntity>)Entitas.Matcher<LudoEntity>.AllOf(LudoComponentsLookup.GameState);
				matcher.componentNames = LudoComponentsLookup.componentNames;
				_matcherGameState = matcher;
			}

			return _matcherGameState;
		} }

	/// <summary>
	/// Index 13. The listener filter for the same name, LudoAnyHandIdListener, sits at 20.
	/// </summary>
	public static Entitas.IMatcher<LudoEntity> HandId { get {
			if (_matcherHandId == null) {
				var matcher = (Entitas.Matcher<LudoEntity>)Entitas.Matcher<LudoEntity>.AllOf(LudoComponentsLookup.HandId);
				matcher.componentNames = LudoComponentsLookup.componentNames;
				_matcherHandId = matcher;
			}

			return _matcherHandId;
		} }

	/// <summary>
	/// Index 15, not 14. Indices here do not follow the alphabetical order of the properties:
	/// LastWinningAmount below holds 14. The number for a new entry therefore can't be taken from
	/// its neighbours.
	/// </summary>
	public static Entitas.IMatcher<LudoEntity> LastDiceNumber { get {
			if (_matcherLastDiceNumber == null) {
				var matcher = (Entitas.Matcher<LudoEntity>)Entitas.Matcher<LudoEntity>.AllOf(LudoComponentsLookup.LastDiceNumber);
				matcher.componentNames = LudoComponentsLookup.componentNames;
				_matcherLastDiceNumber = matcher;
			}

			return _matcherLastDiceNumber;
		} }

	/// <summary>
	/// Index 16. The next number, 17, belongs to Tokens near the end of the class rather than to
	/// the property that follows.
	/// </summary>
	public static Entitas.IMatcher<LudoEntity> LastTokenNumber { get {
			if (_matcherLastTokenNumber == null) {
				var matcher = (Entitas.Matcher<LudoEntity>)Entitas.Matcher<LudoEntity>.AllOf(LudoComponentsLookup.LastTokenNumber);
				matcher.componentNames = LudoComponentsLookup.componentNames;
				_matcherLastTokenNumber = matcher;
			}

			return _matcherLastTokenNumber;
		} }

	/// <summary>
	/// Index 14, lower than the two properties above it, for the reason noted at LastDiceNumber.
	/// </summary>
	public static Entitas.IMatcher<LudoEntity> LastWinningAmount { get {
			if (_matcherLastWinningAmount == null) {
				var matcher = (Entitas.Matcher<LudoEntity>)Entitas.Matcher<LudoEntity>.AllOf(LudoComponentsLookup.LastWinningAmount);
				matcher.componentNames = LudoComponentsLookup.componentNames;
				_matcherLastWinningAmount = matcher;
			}

			return _matcherLastWinningAmount;
		} }

	/// <summary>
	/// Index 18. Indices from here through View run consecutively, 18 to 61, in the order the
	/// properties appear.
	/// </summary>
	public static Entitas.IMatcher<LudoEntity> LudoAnyGameOverListener { get {
			if (_matcherLudoAnyGameOverListener == null) {
				var matcher = (Entitas.Matcher<LudoEntity>)Entitas.Matcher<LudoEntity>.AllOf(LudoComponentsLookup.LudoAnyGameOverListener);
				matcher.componentNames = LudoComponentsLookup.componentNames;
				_matcherLudoAnyGameOverListener = matcher;
			}

			return _matcherLudoAnyGameOverListener;
		} }

	/// <summary>
	/// Index 19; selects entities holding the LudoAnyGameStateListener component, not GameState
	/// itself.
	/// </summary>
	public static Entitas.IMatcher<LudoEntity> LudoAnyGameStateListener { get {
			if (_matcherLudoAnyGameStateListener == null) {
				var matcher = (Entitas.Matcher<LudoEntity>)Entitas.Matcher<LudoEntity>.AllOf(LudoComponentsLookup.LudoAnyGameStateListener);
				matcher.componentNames = LudoComponentsLookup.componentNames;
				_matcherLudoAnyGameStateListener = matcher;
			}

			return _matcherLudoAnyGameStateListener;
		} }

	/// <summary>
	/// Index 20, cached in _matcherLudoAnyHandIdListener.
	/// </summary>
	public static Entitas.IMatcher<LudoEntity> LudoAnyHandIdListener { get {
			if (_matcherLudoAnyHandIdListener == null) {
				var matcher = (Entitas.Matcher<LudoEntity>)Entitas.Matcher<LudoEntity>.AllOf(LudoComponentsLookup.LudoAnyHandIdListener);
				matcher.componentNames = LudoComponentsLookup.componentNames;
				_matcherLudoAnyHandIdListener = matcher;
			}

			return _matcherLudoAnyHandIdListener;
		} }

	/// <summary>
	/// Index 21. ResetGame at 47 is a different component, so this filter and that one select
	/// different entities.
	/// </summary>
	public static Entitas.IMatcher<LudoEntity> LudoAnyResetGameListener { get {
			if (_matcherLudoAnyResetGameListener == null) {
				var matcher = (Entitas.Matcher<LudoEntity>)Entitas.Matcher<LudoEntity>.AllOf(LudoComponentsLookup.LudoAnyResetGameListener);
				matcher.componentNames = LudoComponentsLookup.componentNames;
				_matcherLudoAnyResetGameListener = matcher;
			}

			return _matcherLudoAnyResetGameListener;
		} }

	/// <summary>
	/// Index 22; built on first read and reused afterwards.
	/// </summary>
	public static Entitas.IMatcher<LudoEntity> LudoAnyRoomBootListener { get {
			if (_matcherLudoAnyRoomBootListener == null) {
				var matcher = (Entitas.Matcher<LudoEntity>)Entitas.Matcher<LudoEntity>.AllOf(LudoComponentsLookup.LudoAnyRoomBootListener);
				matcher.componentNames = LudoComponentsLookup.componentNames;
				_matcherLudoAnyRoomBootListener = matcher;
			}

			return _matcherLudoAnyRoomBootListener;
		} }

	/// <summary>
	/// Index 23. LudoSlots (29), MySlot (31) and Slot (55) are each separate indices.
	/// </summary>
	public static Entitas.IMatcher<LudoEntity> LudoAnySlotListener { get {
			if (_matcherLudoAnySlotListener == null) {
				var matcher = (Entitas.Matcher<LudoEntity>)Entitas.Matcher<LudoEntity>.AllOf(LudoComponentsLookup.LudoAnySlotListener);
				matcher.componentNames = LudoComponentsLookup.componentNames;
				_matcherLudoAnySlotListener = matcher;
			}

			return _matcherLudoAnySlotListener;
		} }

	/// <summary>
	/// Index 24. Its non-listener counterpart StartCountDown is 56.
	/// </summary>
	public static Entitas.IMatcher<LudoEntity> LudoAnyStartCountDownListener { get {
			if (_matcherLudoAnyStartCountDownListener == null) {
				var matcher = (Entitas.Matcher<LudoEntity>)Entitas.Matcher<LudoEntity>.AllOf(LudoComponentsLookup.LudoAnyStartCountDownListener);
				matcher.componentNames = LudoComponentsLookup.componentNames;
				_matcherLudoAnyStartCountDownListener = matcher;
			}

			return _matcherLudoAnyStartCountDownListener;
		} }

	/// <summary>
	/// Index 25. Time itself is 58.
	/// </summary>
	public static Entitas.IMatcher<LudoEntity> LudoAnyTimeListener { get {
			if (_matcherLudoAnyTimeListener == null) {
				var matcher = (Entitas.Matcher<LudoEntity>)Entitas.Matcher<LudoEntity>.AllOf(LudoComponentsLookup.LudoAnyTimeListener);
				matcher.componentNames = LudoComponentsLookup.componentNames;
				_matcherLudoAnyTimeListener = matcher;
			}

			return _matcherLudoAnyTimeListener;
		} }

	/// <summary>
	/// Index 26. PlayerName is 38, so a player entity can carry a name without matching this
	/// listener filter.
	/// </summary>
	public static Entitas.IMatcher<LudoEntity> LudoPlayerNameListener { get {
			if (_matcherLudoPlayerNameListener == null) {
				var matcher = (Entitas.Matcher<LudoEntity>)Entitas.Matcher<LudoEntity>.AllOf(LudoComponentsLookup.LudoPlayerNameListener);
				matcher.componentNames = LudoComponentsLookup.componentNames;
				_matcherLudoPlayerNameListener = matcher;
			}

			return _matcherLudoPlayerNameListener;
		} }

	/// <summary>
	/// Index 27, cached in _matcherLudoPlayerProfilePicListener.
	/// </summary>
	public static Entitas.IMatcher<LudoEntity> LudoPlayerProfilePicListener { get {
			if (_matcherLudoPlayerProfilePicListener == null) {
				var matcher = (Entitas.Matcher<LudoEntity>)Entitas.Matcher<LudoEntity>.AllOf(LudoComponentsLookup.LudoPlayerProfilePicListener);
				matcher.componentNames = LudoComponentsLookup.componentNames;
				_matcherLudoPlayerProfilePicListener = matcher;
			}

			return _matcherLudoPlayerProfilePicListener;
		} }

	/// <summary>
	/// Index 28. This is not the same component as View at 61, so each filter selects its own
	/// entities.
	/// </summary>
	public static Entitas.IMatcher<LudoEntity> LudoPlayerView { get {
			if (_matcherLudoPlayerView == null) {
				var matcher = (Entitas.Matcher<LudoEntity>)Entitas.Matcher<LudoEntity>.AllOf(LudoComponentsLookup.LudoPlayerView);
				matcher.componentNames = LudoComponentsLookup.componentNames;
				_matcherLudoPlayerView = matcher;
			}

			return _matcherLudoPlayerView;
		} }

	/// <summary>
	/// Index 29; the first read builds the filter and later reads reuse it.
	/// </summary>
	public static Entitas.IMatcher<LudoEntity> LudoSlots { get {
			if (_matcherLudoSlots == null) {
				var matcher = (Entitas.Matcher<LudoEntity>)Entitas.Matcher<LudoEntity>.AllOf(LudoComponentsLookup.LudoSlots);
				matcher.componentNames = LudoComponentsLookup.componentNames;
				_matcherLudoSlots = matcher;
			}

			return _matcherLudoSlots;
		} }

	/// <summary>
	/// Index 30. Any entity that holds MoveToken passes, whatever else it holds.
	/// </summary>
	public static Entitas.IMatcher<LudoEntity> MoveToken { get {
			if (_matcherMoveToken == null) {
				var matcher = (Entitas.Matcher<LudoEntity>)Entitas.Matcher<LudoEntity>.AllOf(LudoComponentsLookup.MoveToken);
				matcher.componentNames = LudoComponentsLookup.componentNames;
				_matcherMoveToken = matcher;
			}

			return _matcherMoveToken;
		} }

	/// <summary>
	/// Index 31, cached in _matcherMySlot after the first read.
	/// </summary>
	public static Entitas.IMatcher<LudoEntity> MySlot { get {
			if (_matcherMySlot == null) {
				var matcher = (Entitas.Matcher<LudoEntity>)Entitas.Matcher<LudoEntity>.AllOf(LudoComponentsLookup.MySlot);
				matcher.componentNames = LudoComponentsLookup.componentNames;
				_matcherMySlot = matcher;
			}

			return _matcherMySlot;
		} }

	/// <summary>
	/// Index 32, built once like every other property here.
	/// </summary>
	public static Entitas.IMatcher<LudoEntity> Notification { get {
			if (_matcherNotification == null) {
				var matcher = (Entitas.Matcher<LudoEntity>)Entitas.Matcher<LudoEntity>.AllOf(LudoComponentsLookup.Notification);
				matcher.componentNames = LudoComponentsLookup.componentNames;
				_matcherNotification = matcher;
			}

			return _matcherNotification;
		} }

	/// <summary>
	/// Index 33. PlayerActive and Player (36) are separate, so a query needing both would use
	/// AllOf(Player, PlayerActive), which asks for indices 36 and 33.
	/// </summary>
	public static Entitas.IMatcher<LudoEntity> PlayerActive { get {
			if (_matcherPlayerActive == null) {
				var matcher = (Entitas.Matcher<LudoEntity>)Entitas.Matcher<LudoEntity>.AllOf(LudoComponentsLookup.PlayerActive);
				matcher.componentNames = LudoComponentsLookup.componentNames;
				_matcherPlayerActive = matcher;
			}

			return _matcherPlayerActive;
		} }

	/// <summary>
	/// Index 34, cached in _matcherPlayerBetCommand.
	/// </summary>
	public static Entitas.IMatcher<LudoEntity> PlayerBetCommand { get {
			if (_matcherPlayerBetCommand == null) {
				var matcher = (Entitas.Matcher<LudoEntity>)Entitas.Matcher<LudoEntity>.AllOf(LudoComponentsLookup.PlayerBetCommand);
				matcher.componentNames = LudoComponentsLookup.componentNames;
				_matcherPlayerBetCommand = matcher;
			}

			return _matcherPlayerBetCommand;
		} }

	/// <summary>
	/// Index 35, built on first read.
	/// </summary>
	public static Entitas.IMatcher<LudoEntity> PlayerChips { get {
			if (_matcherPlayerChips == null) {
				var matcher = (Entitas.Matcher<LudoEntity>)Entitas.Matcher<LudoEntity>.AllOf(LudoComponentsLookup.PlayerChips);
				matcher.componentNames = LudoComponentsLookup.componentNames;
				_matcherPlayerChips = matcher;
			}

			return _matcherPlayerChips;
		} }

	/// <summary>
	/// Index 36. Combining it with PlayerTurn through AllOf(Player, PlayerTurn) selects only
	/// entities that hold both 36 and 41.
	/// </summary>
	public static Entitas.IMatcher<LudoEntity> Player { get {
			if (_matcherPlayer == null) {
				var matcher = (Entitas.Matcher<LudoEntity>)Entitas.Matcher<LudoEntity>.AllOf(LudoComponentsLookup.Player);
				matcher.componentNames = LudoComponentsLookup.componentNames;
				_matcherPlayer = matcher;
			}

			return _matcherPlayer;
		} }

	/// <summary>
	/// Index 37; selects entities carrying the PlayerId component.
	/// </summary>
	public static Entitas.IMatcher<LudoEntity> PlayerId { get {
			if (_matcherPlayerId == null) {
				var matcher = (Entitas.Matcher<LudoEntity>)Entitas.Matcher<LudoEntity>.AllOf(LudoComponentsLookup.PlayerId);
				matcher.componentNames = LudoComponentsLookup.componentNames;
				_matcherPlayerId = matcher;
			}

			return _matcherPlayerId;
		} }

	/// <summary>
	/// Index 38. The listener for the same name is at 26.
	/// </summary>
	public static Entitas.IMatcher<LudoEntity> PlayerName { get {
			if (_matcherPlayerName == null) {
				var matcher = (Entitas.Matcher<LudoEntity>)Entitas.Matcher<LudoEntity>.AllOf(LudoComponentsLookup.PlayerName);
				matcher.componentNames = LudoComponentsLookup.componentNames;
				_matcherPlayerName = matcher;
			}

			return _matcherPlayerName;
		} }

	/// <summary>
	/// Index 39. The listener counterpart is at 27.
	/// </summary>
	public static Entitas.IMatcher<LudoEntity> PlayerProfilePic { get {
			if (_matcherPlayerProfilePic == null) {
				var matcher = (Entitas.Matcher<LudoEntity>)Entitas.Matcher<LudoEntity>.AllOf(LudoComponentsLookup.PlayerProfilePic);
				matcher.componentNames = LudoComponentsLookup.componentNames;
				_matcherPlayerProfilePic = matcher;
			}

			return _matcherPlayerProfilePic;
		} }

	/// <summary>
	/// Index 40, cached in _matcherPlayerSelf.
	/// </summary>
	public static Entitas.IMatcher<LudoEntity> PlayerSelf { get {
			if (_matcherPlayerSelf == null) {
				var matcher = (Entitas.Matcher<LudoEntity>)Entitas.Matcher<LudoEntity>.AllOf(LudoComponentsLookup.PlayerSelf);
				matcher.componentNames = LudoComponentsLookup.componentNames;
				_matcherPlayerSelf = matcher;
			}

			return _matcherPlayerSelf;
		} }

	/// <summary>
	/// Index 41. PlayerTurnCount (42) is a different component, so holding one does not make an
	/// entity match the other.
	/// </summary>
	public static Entitas.IMatcher<LudoEntity> PlayerTurn { get {
			if (_matcherPlayerTurn == null) {
				var matcher = (Entitas.Matcher<LudoEntity>)Entitas.Matcher<LudoEntity>.AllOf(LudoComponentsLookup.PlayerTurn);
				matcher.componentNames = LudoComponentsLookup.componentNames;
				_matcherPlayerTurn = matcher;
			}

			return _matcherPlayerTurn;
		} }

	/// <summary>
	/// Index 42, built once and reused.
	/// </summary>
	public static Entitas.IMatcher<LudoEntity> PlayerTurnCount { get {
			if (_matcherPlayerTurnCount == null) {
				var matcher = (Entitas.Matcher<LudoEntity>)Entitas.Matcher<LudoEntity>.AllOf(LudoComponentsLookup.PlayerTurnCount);
				matcher.componentNames = LudoComponentsLookup.componentNames;
				_matcherPlayerTurnCount = matcher;
			}

			return _matcherPlayerTurnCount;
		} }

	/// <summary>
	/// Index 43. RoomVariable is 54, a separate component.
	/// </summary>
	public static Entitas.IMatcher<LudoEntity> PlayerVariable { get {
			if (_matcherPlayerVariable == null) {
				var matcher = (Entitas.Matcher<LudoEntity>)Entitas.Matcher<LudoEntity>.AllOf(LudoComponentsLookup.PlayerVariable);
				matcher.componentNames = LudoComponentsLookup.componentNames;
				_matcherPlayerVariable = matcher;
			}

			return _matcherPlayerVariable;
		} }

	/// <summary>
	/// Index 44. RoomPotAmount (53) and AnyRoomPotAmountListener (1) are separate components, each
	/// with its own filter.
	/// </summary>
	public static Entitas.IMatcher<LudoEntity> PotAmount { get {
			if (_matcherPotAmount == null) {
				var matcher = (Entitas.Matcher<LudoEntity>)Entitas.Matcher<LudoEntity>.AllOf(LudoComponentsLookup.PotAmount);
				matcher.componentNames = LudoComponentsLookup.componentNames;
				_matcherPotAmount = matcher;
			}

			return _matcherPotAmount;
		} }

	/// <summary>
	/// Index 45. LastDiceNumber at 15 is a different component.
	/// </summary>
	public static Entitas.IMatcher<LudoEntity> PreviousDiceNumbers { get {
			if (_matcherPreviousDiceNumbers == null) {
				var matcher = (Entitas.Matcher<LudoEntity>)Entitas.Matcher<LudoEntity>.AllOf(LudoComponentsLookup.PreviousDiceNumbers);
				matcher.componentNames = LudoComponentsLookup.componentNames;
				_matcherPreviousDiceNumbers = matcher;
			}

			return _matcherPreviousDiceNumbers;
		} }

	/// <summary>
	/// Index 46, cached in _matcherReferralCodeCommand.
	/// </summary>
	public static Entitas.IMatcher<LudoEntity> ReferralCodeCommand { get {
			if (_matcherReferralCodeCommand == null) {
				var matcher = (Entitas.Matcher<LudoEntity>)Entitas.Matcher<LudoEntity>.AllOf(LudoComponentsLookup.ReferralCodeCommand);
				matcher.componentNames = LudoComponentsLookup.componentNames;
				_matcherReferralCodeCommand = matcher;
			}

			return _matcherReferralCodeCommand;
		} }

	/// <summary>
	/// Index 47. Its listener filter is at 21.
	/// </summary>
	public static Entitas.IMatcher<LudoEntity> ResetGame { get {
			if (_matcherResetGame == null) {
				var matcher = (Entitas.Matcher<LudoEntity>)Entitas.Matcher<LudoEntity>.AllOf(LudoComponentsLookup.ResetGame);
				matcher.componentNames = LudoComponentsLookup.componentNames;
				_matcherResetGame = matcher;
			}

			return _matcherResetGame;
		} }

	/// <summary>
	/// Index 48; built on first read and kept.
	/// </summary>
	public static Entitas.IMatcher<LudoEntity> ResultDeclareCommand { get {
			if (_matcherResultDeclareCommand == null) {
				var matcher = (Entitas.Matcher<LudoEntity>)Entitas.Matcher<LudoEntity>.AllOf(LudoComponentsLookup.ResultDeclareCommand);
				matcher.componentNames = LudoComponentsLookup.componentNames;
				_matcherResultDeclareCommand = matcher;
			}

			return _matcherResultDeclareCommand;
		} }

	/// <summary>
	/// Index 49. AnyOf(Robot, PlayerSelf) would take entities holding 49 or 40 or both.
	/// </summary>
	public static Entitas.IMatcher<LudoEntity> Robot { get {
			if (_matcherRobot == null) {
				var matcher = (Entitas.Matcher<LudoEntity>)Entitas.Matcher<LudoEntity>.AllOf(LudoComponentsLookup.Robot);
				matcher.componentNames = LudoComponentsLookup.componentNames;
				_matcherRobot = matcher;
			}

			return _matcherRobot;
		} }

	/// <summary>
	/// Index 50. This is a different component from EnableRoll at 9.
	/// </summary>
	public static Entitas.IMatcher<LudoEntity> RollDice { get {
			if (_matcherRollDice == null) {
				var matcher = (Entitas.Matcher<LudoEntity>)Entitas.Matcher<LudoEntity>.AllOf(LudoComponentsLookup.RollDice);
				matcher.componentNames = LudoComponentsLookup.componentNames;
				_matcherRollDice = matcher;
			}

			return _matcherRollDice;
		} }

	/// <summary>
	/// Index 51. The listener counterpart LudoAnyRoomBootListener is at 22.
	/// </summary>
	public static Entitas.IMatcher<LudoEntity> RoomBoot { get {
			if (_matcherRoomBoot == null) {
				var matcher = (Entitas.Matcher<LudoEntity>)Entitas.Matcher<LudoEntity>.AllOf(LudoComponentsLookup.RoomBoot);
				matcher.componentNames = LudoComponentsLookup.componentNames;
				_matcherRoomBoot = matcher;
			}

			return _matcherRoomBoot;
		} }

	/// <summary>
	/// Index 52, cached in _matcherRoom.
	/// </summary>
	public static Entitas.IMatcher<LudoEntity> Room { get {
			if (_matcherRoom == null) {
				var matcher = (Entitas.Matcher<LudoEntity>)Entitas.Matcher<LudoEntity>.AllOf(LudoComponentsLookup.Room);
				matcher.componentNames = LudoComponentsLookup.componentNames;
				_matcherRoom = matcher;
			}

			return _matcherRoom;
		} }

	/// <summary>
	/// Index 53. PotAmount at 44 is a different component.
	/// </summary>
	public static Entitas.IMatcher<LudoEntity> RoomPotAmount { get {
			if (_matcherRoomPotAmount == null) {
				var matcher = (Entitas.Matcher<LudoEntity>)Entitas.Matcher<LudoEntity>.AllOf(LudoComponentsLookup.RoomPotAmount);
				matcher.componentNames = LudoComponentsLookup.componentNames;
				_matcherRoomPotAmount = matcher;
			}

			return _matcherRoomPotAmount;
		} }

	/// <summary>
	/// Index 54, built once and reused.
	/// </summary>
	public static Entitas.IMatcher<LudoEntity> RoomVariable { get {
			if (_matcherRoomVariable == null) {
				var matcher = (Entitas.Matcher<LudoEntity>)Entitas.Matcher<LudoEntity>.AllOf(LudoComponentsLookup.RoomVariable);
				matcher.componentNames = LudoComponentsLookup.componentNames;
				_matcherRoomVariable = matcher;
			}

			return _matcherRoomVariable;
		} }

	/// <summary>
	/// Index 55. This is distinct from LudoSlots at 29 and MySlot at 31.
	/// </summary>
	public static Entitas.IMatcher<LudoEntity> Slot { get {
			if (_matcherSlot == null) {
				var matcher = (Entitas.Matcher<LudoEntity>)Entitas.Matcher<LudoEntity>.AllOf(LudoComponentsLookup.Slot);
				matcher.componentNames = LudoComponentsLookup.componentNames;
				_matcherSlot = matcher;
			}

			return _matcherSlot;
		} }

	/// <summary>
	/// Index 56. The listener version is at 24.
	/// </summary>
	public static Entitas.IMatcher<LudoEntity> StartCountDown { get {
			if (_matcherStartCountDown == null) {
				var matcher = (Entitas.Matcher<LudoEntity>)Entitas.Matcher<LudoEntity>.AllOf(LudoComponentsLookup.StartCountDown);
				matcher.componentNames = LudoComponentsLookup.componentNames;
				_matcherStartCountDown = matcher;
			}

			return _matcherStartCountDown;
		} }

	/// <summary>
	/// Index 57, cached in _matcherTeenPattiRefs after the first read.
	/// </summary>
	public static Entitas.IMatcher<LudoEntity> TeenPattiRefs { get {
			if (_matcherTeenPattiRefs == null) {
				var matcher = (Entitas.Matcher<LudoEntity>)Entitas.Matcher<LudoEntity>.AllOf(LudoComponentsLookup.TeenPattiRefs);
				matcher.componentNames = LudoComponentsLookup.componentNames;
				_matcherTeenPattiRefs = matcher;
			}

			return _matcherTeenPattiRefs;
		} }

	/// <summary>
	/// Index 58. The listener filter LudoAnyTimeListener is at 25.
	/// </summary>
	public static Entitas.IMatcher<LudoEntity> Time { get {
			if (_matcherTime == null) {
				var matcher = (Entitas.Matcher<LudoEntity>)Entitas.Matcher<LudoEntity>.AllOf(LudoComponentsLookup.Time);
				matcher.componentNames = LudoComponentsLookup.componentNames;
				_matcherTime = matcher;
			}

			return _matcherTime;
		} }

	/// <summary>
	/// Index 59. TimeoutsListener follows at 60 as a separate component.
	/// </summary>
	public static Entitas.IMatcher<LudoEntity> Timeouts { get {
			if (_matcherTimeouts == null) {
				var matcher = (Entitas.Matcher<LudoEntity>)Entitas.Matcher<LudoEntity>.AllOf(LudoComponentsLookup.Timeouts);
				matcher.componentNames = LudoComponentsLookup.componentNames;
				_matcherTimeouts = matcher;
			}

			return _matcherTimeouts;
		} }

	/// <summary>
	/// Index 60; selects entities holding the TimeoutsListener component, not Timeouts itself.
	/// </summary>
	public static Entitas.IMatcher<LudoEntity> TimeoutsListener { get {
			if (_matcherTimeoutsListener == null) {
				var matcher = (Entitas.Matcher<LudoEntity>)Entitas.Matcher<LudoEntity>.AllOf(LudoComponentsLookup.TimeoutsListener);
				matcher.componentNames = LudoComponentsLookup.componentNames;
				_matcherTimeoutsListener = matcher;
			}

			return _matcherTimeoutsListener;
		} }

	/// <summary>
	/// Index 17, though it is listed near the end. It fills the gap between LastTokenNumber at 16
	/// and LudoAnyGameOverListener at 18, so a property's position in this class says nothing about
	/// its index.
	/// </summary>
	public static Entitas.IMatcher<LudoEntity> Tokens { get {
			if (_matcherTokens == null) {
				var matcher = (Entitas.Matcher<LudoEntity>)Entitas.Matcher<LudoEntity>.AllOf(LudoComponentsLookup.Tokens);
				matcher.componentNames = LudoComponentsLookup.componentNames;
				_matcherTokens = matcher;
			}

			return _matcherTokens;
		} }

	/// <summary>
	/// Index 61. This is distinct from LudoPlayerView at 28.
	/// </summary>
	public static Entitas.IMatcher<LudoEntity> View { get {
			if (_matcherView == null) {
				var matcher = (Entitas.Matcher<LudoEntity>)Entitas.Matcher<LudoEntity>.AllOf(LudoComponentsLookup.View);
				matcher.componentNames = LudoComponentsLookup.componentNames;
				_matcherView = matcher;
			}

			return _matcherView;
		} }

	/// <summary>
	/// Index 62, cached in _matcherViewIndex.
	/// </summary>
	public static Entitas.IMatcher<LudoEntity> ViewIndex { get {
			if (_matcherViewIndex == null) {
				var matcher = (Entitas.Matcher<LudoEntity>)Entitas.Matcher<LudoEntity>.AllOf(LudoComponentsLookup.ViewIndex);
				matcher.componentNames = LudoComponentsLookup.componentNames;
				_matcherViewIndex = matcher;
			}

			return _matcherViewIndex;
		} }

	/// <summary>
	/// Index 64, one above Winner's 63 even though WinRank is declared first. Together the 65
	/// properties here use every index from 0 through 64 exactly once.
	/// </summary>
	public static Entitas.IMatcher<LudoEntity> WinRank { get {
			if (_matcherWinRank == null) {
				var matcher = (Entitas.Matcher<LudoEntity>)Entitas.Matcher<LudoEntity>.AllOf(LudoComponentsLookup.WinRank);
				matcher.componentNames = LudoComponentsLookup.componentNames;
				_matcherWinRank = matcher;
			}

			return _matcherWinRank;
		} }

	/// <summary>
	/// Index 63. AllOf(Winner, WinRank) would require both 63 and 64.
	/// </summary>
	public static Entitas.IMatcher<LudoEntity> Winner { get {
			if (_matcherWinner == null) {
				var matcher = (Entitas.Matcher<LudoEntity>)Entitas.Matcher<LudoEntity>.AllOf(LudoComponentsLookup.Winner);
				matcher.componentNames = LudoComponentsLookup.componentNames;
				_matcherWinner = matcher;
			}

			return _matcherWinner;
		} }

	/// <summary>
	/// Builds a new filter on every call, with no caching, and this method attaches no
	/// componentNames, so its string form shows bare numbers. For example, AllOf(36, 41) selects
	/// entities that hold both the Player and PlayerTurn components.
	/// </summary>
	public static Entitas.IAllOfMatcher<LudoEntity> AllOf(params int[] indices) {
		return Entitas.Matcher<LudoEntity>.AllOf(indices);
	}

	/// <summary>
	/// Takes the component indices from the given filters, so AllOf(Player, PlayerTurn) asks for 36
	/// and 41 together and selects the same entities as AllOf(36, 41). A new object is returned on
	/// each call.
	/// </summary>
	public static Entitas.IAllOfMatcher<LudoEntity> AllOf(params Entitas.IMatcher<LudoEntity>[] matchers) {
		return Entitas.Matcher<LudoEntity>.AllOf(matchers);
	}

	/// <summary>
	/// An entity passes if it holds at least one listed index. AnyOf(9, 50) takes entities with
	/// EnableRoll, RollDice or both. The result is new on every call.
	/// </summary>
	public static Entitas.IAnyOfMatcher<LudoEntity> AnyOf(params int[] indices) {
		return Entitas.Matcher<LudoEntity>.AnyOf(indices);
	}

	/// <summary>
	/// AnyOf(Winner, WinRank) covers indices 63 and 64, so an entity holding either component
	/// passes. Like the other three methods, this returns a new object on every call, and keeping
	/// the result avoids rebuilding it.
	/// </summary>
	public static Entitas.IAnyOfMatcher<LudoEntity> AnyOf(params Entitas.IMatcher<LudoEntity>[] matchers) {
		return Entitas.Matcher<LudoEntity>.AnyOf(matchers);
	}
}
