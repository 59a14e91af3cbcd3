/*
 * Requests the daily task list each time the object is enabled and rebuilds the task rows when the
 * "get_daily_task" object variable arrives. Each row's complete-now click is forwarded to the
 * inspector-wired onCompleteNowClick event.
 */
using System.Collections.Generic;
using Sfs2X.Entities.Data;
using UnityEngine;
using UnityEngine.Events;

public class DailyTaskManager : MonoBehaviour, IAnySFSObjectVarListener
{
    public DailyTaskItem dailyTaskItemPrefab;
    public Transform dailyTaskContent;

    public UnityEvent onCompleteNowClick;

    
    void Start()
    {
        Contexts.sharedInstance.network.CreateEntity().AddAnySFSObjectVarListener(this);
    }

    private void OnEnable()
    {
        NetworkEntityService.Singleton.CreateObjectMessageEntity(CommandType.DailyTask, null, "The Lobby");
    }

    public void OnAnySFSObjectVar(NetworkEntity entity, string name, ISFSObject value)
    {
        if (name != "get_daily_task") return;
        dailyTaskContent.Clear();
        // JsonUtility cannot parse a top-level array, so the array string is wrapped as
        // {"data":[...]} to fill BaseResponse.data.
        var dailyTasks = JsonUtility.FromJson<BaseResponse<List<DailyTask>>>("{\"data\":" + value.GetUtfString("value") + "}");
        
        dailyTasks.data.ForEach(dailyTask =>
        {
            var taskItem = Instantiate(dailyTaskItemPrefab, dailyTaskContent, false);
            taskItem.Bind(dailyTask, () => { onCompleteNowClick?.Invoke(); });
        });
    }
}
