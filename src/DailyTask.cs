/*
 * Plain task record whose public fields JsonUtility fills from the daily task list.
 */
using System;

[Serializable]
public class DailyTask
{
    public string taskKey;
    public string description;
    public int progress;
    public bool completed;
    public bool collected;
    public int reward;
    public int target;
}
