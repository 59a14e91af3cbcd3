/*
 * Fills one leaderboard row from a player record. The rank comes from the caller rather than the
 * record, and the profile URL is passed to NetworkRawImage.
 */
using TMPro;
using UnityEngine;

public class LeaderboardItemView : MonoBehaviour
{
    public TextMeshProUGUI playerNameText;
    public TextMeshProUGUI playerScoreText;
    public TextMeshProUGUI playerRankText;
    public NetworkRawImage playerProfileImage;

    public void Bind(PlayerDetailsVM playerDetails,int rank)
    {
        playerNameText.text = playerDetails.userName;
        playerScoreText.text = playerDetails.points.ToString();
        playerRankText.text = rank.ToString();
        playerProfileImage.SetImageUrl(playerDetails.profileUrl);
    }
}
