/*
 * Requests the leaderboard each time the object is enabled and rebuilds the rows when the
 * "leaderboard" object variable arrives, numbering them in response order.
 */
using System.Collections.Generic;
using Sfs2X.Entities.Data;
using UnityEngine;

public class UILeaderboard:MonoBehaviour, IAnySFSObjectVarListener
{
    public LeaderboardItemView leaderboardItemViewPrefab;
    public Transform leaderboardContent;

    void Start()
    {
        Contexts.sharedInstance.network.CreateEntity().AddAnySFSObjectVarListener(this);
    }

    private void OnEnable()
    {
        NetworkEntityService.Singleton.CreateObjectMessageEntity(CommandType.Leaderboard, null, "The Lobby");
    }

    public void OnAnySFSObjectVar(NetworkEntity entity, string name, ISFSObject value)
    {
        if (name != "leaderboard") return;
        
        leaderboardContent.Clear();
        // The array string is wrapped as {"data":[...]} because JsonUtility cannot parse a
        // top-level array.
        var leaderboard = JsonUtility.FromJson<BaseResponse<List<PlayerDetailsVM>>>("{\"data\":" + value.GetUtfString("value") + "}");
        var rank = 1;
        leaderboard.data.ForEach(playerDetails =>
        {
            // rank++ passes the value before incrementing, so the first row gets 1 and the second
            // gets 2.
            Instantiate(leaderboardItemViewPrefab, leaderboardContent, false).Bind(playerDetails,rank++);
        });
    }
}
