/*
 * Shared entity contracts that let code work with a component across every context that has it.
 * Value components expose a getter, a has check and Add, Replace and Remove methods. In Entitas,
 * Add expects the component to be absent, Replace adds or overwrites it, and Remove expects it to
 * be present. Flag components expose only a settable bool.
 */
using Sfs2X.Entities.Data;
using Sfs2X.Entities.Variables;

/// <summary>
/// The boot amount is stored as a float, while room boot and player chips use int.
/// </summary>
public interface IBootAmountSelectedEntity
{
    BootAmountSelectedComponent bootAmountSelected { get; }
    bool hasBootAmountSelected { get; }

    void AddBootAmountSelected(float newValue);
    void ReplaceBootAmountSelected(float newValue);
    void RemoveBootAmountSelected();
}

public interface IButtonClickEntity
{
    ButtonClickComponent buttonClick { get; }
    bool hasButtonClick { get; }

    /// <summary>
    /// Takes System.Enum, so any enum value, such as a CommandType, can mark which button was
    /// clicked.
    /// </summary>
    void AddButtonClick(System.Enum newValue);
    void ReplaceButtonClick(System.Enum newValue);
    void RemoveButtonClick();
}

/// <summary>
/// The only contract here that also extends IEntity and IAERC, so code holding it can use the
/// entity itself and its reference counting.
/// </summary>
public interface IDestroyEntity : Entitas.IEntity, Entitas.IAERC
{
    bool isDestroy { get; set; }
}

public interface IGameOverEntity
{
    bool isGameOver { get; set; }
}

public interface IGameRunningEntity
{
    bool isGameRunning { get; set; }
}

/// <summary>
/// Game state and hand id are plain strings.
/// </summary>
public interface IGameStateEntity
{
    GameStateComponent gameState { get; }
    bool hasGameState { get; }

    void AddGameState(string newValue);
    void ReplaceGameState(string newValue);
    void RemoveGameState();
}

public interface IHandIdEntity
{
    HandIdComponent handId { get; }
    bool hasHandId { get; }

    void AddHandId(string newValue);
    void ReplaceHandId(string newValue);
    void RemoveHandId();
}

/// <summary>
/// Holds an int seat number, separate from the slot component further down.
/// </summary>
public interface IMySlotEntity
{
    MySlotComponent mySlot { get; }
    bool hasMySlot { get; }

    void AddMySlot(int newValue);
    void ReplaceMySlot(int newValue);
    void RemoveMySlot();
}

/// <summary>
/// Wraps a server payload as an ISFSObject.
/// </summary>
public interface INotificationEntity
{
    NotificationComponent notification { get; }
    bool hasNotification { get; }

    void AddNotification(ISFSObject newValue);
    void ReplaceNotification(ISFSObject newValue);
    void RemoveNotification();
}

public interface IPlayerActiveEntity
{
    bool isPlayerActive { get; set; }
}

public interface IPlayerChipsEntity
{
    PlayerChipsComponent playerChips { get; }
    bool hasPlayerChips { get; }

    void AddPlayerChips(int newValue);
    void ReplacePlayerChips(int newValue);
    void RemovePlayerChips();
}

/// <summary>
/// Player, self, turn and active are separate flags, so an entity can carry any mix of them.
/// </summary>
public interface IPlayerEntity
{
    bool isPlayer { get; set; }
}

public interface IPlayerIdEntity
{
    PlayerIdComponent playerId { get; }
    bool hasPlayerId { get; }

    void AddPlayerId(string newValue);
    void ReplacePlayerId(string newValue);
    void RemovePlayerId();
}

public interface IPlayerNameEntity
{
    PlayerNameComponent playerName { get; }
    bool hasPlayerName { get; }

    void AddPlayerName(string newValue);
    void ReplacePlayerName(string newValue);
    void RemovePlayerName();
}

public interface IPlayerProfilePicEntity
{
    PlayerProfilePicComponent playerProfilePic { get; }
    bool hasPlayerProfilePic { get; }

    void AddPlayerProfilePic(string newValue);
    void ReplacePlayerProfilePic(string newValue);
    void RemovePlayerProfilePic();
}

public interface IPlayerSelfEntity
{
    bool isPlayerSelf { get; set; }
}

public interface IPlayerTurnEntity
{
    bool isPlayerTurn { get; set; }
}

/// <summary>
/// The one two-field component here: the owning user id and the SmartFoxServer user variable.
/// </summary>
public interface IPlayerVariableEntity
{
    PlayerVariableComponent playerVariable { get; }
    bool hasPlayerVariable { get; }

    void AddPlayerVariable(string newUserId, UserVariable newValue);
    void ReplacePlayerVariable(string newUserId, UserVariable newValue);
    void RemovePlayerVariable();
}

public interface IResetGameEntity
{
    bool isResetGame { get; set; }
}

/// <summary>
/// Its single field is a bool named isGameOver rather than a plain value.
/// </summary>
public interface IResultDeclareCommandEntity
{
    ResultDeclareCommandComponent resultDeclareCommand { get; }
    bool hasResultDeclareCommand { get; }

    void AddResultDeclareCommand(bool newIsGameOver);
    void ReplaceResultDeclareCommand(bool newIsGameOver);
    void RemoveResultDeclareCommand();
}

public interface IRoomBootEntity
{
    RoomBootComponent roomBoot { get; }
    bool hasRoomBoot { get; }

    void AddRoomBoot(int newValue);
    void ReplaceRoomBoot(int newValue);
    void RemoveRoomBoot();
}

public interface IRoomEntity
{
    bool isRoom { get; set; }
}

/// <summary>
/// Holds a SmartFoxServer room variable directly.
/// </summary>
public interface IRoomVariableEntity
{
    RoomVariableComponent roomVariable { get; }
    bool hasRoomVariable { get; }

    void AddRoomVariable(RoomVariable newValue);
    void ReplaceRoomVariable(RoomVariable newValue);
    void RemoveRoomVariable();
}

public interface ISlotEntity
{
    SlotComponent slot { get; }
    bool hasSlot { get; }

    void AddSlot(int newValue);
    void ReplaceSlot(int newValue);
    void RemoveSlot();
}

/// <summary>
/// Countdown and time are stored as ints.
/// </summary>
public interface IStartCountDownEntity
{
    StartCountDownComponent startCountDown { get; }
    bool hasStartCountDown { get; }

    void AddStartCountDown(int newValue);
    void ReplaceStartCountDown(int newValue);
    void RemoveStartCountDown();
}

public interface ITimeEntity
{
    TimeComponent time { get; }
    bool hasTime { get; }

    void AddTime(int newValue);
    void ReplaceTime(int newValue);
    void RemoveTime();
}

public interface IViewIndexEntity
{
    ViewIndexComponent viewIndex { get; }
    bool hasViewIndex { get; }

    void AddViewIndex(int newValue);
    void ReplaceViewIndex(int newValue);
    void RemoveViewIndex();
}

public interface IWinnerEntity
{
    bool isWinner { get; set; }
}
