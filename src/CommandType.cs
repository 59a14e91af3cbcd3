/*
 * Commands the client exchanges with the server. Each has a fixed number and a Description string
 * of the form control.name, which can be read by reflection through System.ComponentModel.
 */
using System.ComponentModel;

public enum CommandType
{
    [Description("control.chips")]
    Chips = 0,
    [Description("control.join_lobby")]
    JoinLobby = 1,
    [Description("control.sync_profile")]
    SyncProfile = 2,
    [Description("control.sync_profile_reload")]
    SyncProfileReload = 3,
    [Description("control.add_coins")]
    AddCoins = 4,
    [Description("control.leaderboard")]
    Leaderboard = 5,
    [Description("control.get_daily_task")]
    DailyTask = 6,
    [Description("control.collect_task_reward")]
    CollectTaskReward = 7,
    [Description("control.watch_rewarded_ad")]
    WatchRewardedAd = 8,
    [Description("control.app_share")]
    AppShare = 9,
    [Description("control.roll_dice")]
    RollDice = 10,
    [Description("control.move_token")]
    MoveToken = 11,
    [Description("control.start_private_game")]
    StartPrivateGame = 12,
    [Description("control.send_emoji")]
    SendEmoji = 13,
    [Description("control.sit_out")]
    SIT_OUT = 14,
    [Description("control.unlock_item")]
    UnlockItem = 15,
    /// <summary>
    /// The Description reads join_room rather than a seat name. BaseSlotManager sends this command
    /// with seat_number and amount_selected when an unseated player clicks a slot.
    /// </summary>
    [Description("control.join_room")]
    SelectSeat = 16,
    [Description("control.withdraw")]
    Withdraw = 17,
    [Description("control.card_group_update")]
    CardGroupUpdate = 18,
    [Description("control.discard_card")]
    DiscardCard = 19,
    [Description("control.declare")]
    Declare = 20,
    [Description("control.drop")]
    Drop = 21,
    [Description("control.request_card")]
    RequestCard = 22,
}
