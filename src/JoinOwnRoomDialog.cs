/*
 * Shows the private table the player has just created: its code to share with friends, the
 * number of players and the entry fee. The create-table callers activate it, then call SetData.
 */
using UnityEngine;
using UnityEngine.UI;

public class JoinOwnRoomDialog : MonoBehaviour
{
    public static JoinOwnRoomDialog Instance;
    public Text txtRoomCode;
    public Text txtPlayers;
    public Text txtEntryFee;

    private void Awake()
    {
        Instance = this;
    }

    public void SetData(PrivateRoomCreateData data)
    {
        txtRoomCode.text = data.code;
        txtPlayers.text = data.no_of_players;
        txtEntryFee.text = "₹" + data.room_fee;
    }
}
