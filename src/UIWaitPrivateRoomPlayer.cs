/*
 * One seat of the private-room waiting panel: empty until a player joins, then that player's name
 * and profile picture.
 */
using TMPro;
using UnityEngine;

public class UIWaitPrivateRoomPlayer : MonoBehaviour
{
    public TextMeshProUGUI playerName;
    public NetworkRawImage profilePic;
    public GameObject waitingIndicator;

    public void ResetPlayer()
    {
        playerName.SetText("");
        profilePic.gameObject.SetActive(false);
        waitingIndicator.SetActive(true);
    }

    public void SetPlayer(LudoEntity entity)
    {
        waitingIndicator.SetActive(false);
        playerName.SetText(entity.playerName.value);
        profilePic.gameObject.SetActive(true);
        if (entity.hasPlayerProfilePic)
        {
            profilePic.SetImageUrl(entity.playerProfilePic.Value);
        }
    }
}
