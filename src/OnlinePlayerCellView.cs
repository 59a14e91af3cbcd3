/*
 * One row of the online players list: for a table size and entry fee, how many players are
 * waiting. OnlinePlayerScreen fills it from the "waiting_count" room variable.
 */
using EnhancedUI.EnhancedScroller;
using TMPro;

public class OnlinePlayerCellView : EnhancedScrollerCellView
{
    public TextMeshProUGUI playersText;
    public TextMeshProUGUI roomFeeText;
    public TextMeshProUGUI countText;

    public void SetData(OnlinePlayerData data)
    {
        playersText.text = data.players.ToString();
        roomFeeText.text = "₹" + data.roomFee;
        countText.text = data.count.ToString();
    }
}
