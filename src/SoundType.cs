/*
 * The sounds that AudioService plays, each paired with a clip in the Sounds asset.
 */
public enum SoundType
{
    ButtonClick,
    CharacterSelect,
    CollectCoins,
    DashboardMusic,
    FriendJoinRoom,
    GameOver,
    PlayerPack,
    PlayerTurn,
    PopUpOpen,
    Success,
    TimerAlert,
    WheelTick
}
