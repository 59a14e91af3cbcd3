/*
 * Shows ProfileData.WinMatch as text in a TextMeshPro label and logs each value it writes. Start
 * fetches the label and registers a listener on a new network entity; a "sync_profile" object
 * variable is bound into ProfileData and the count is redrawn. OnEnable also redraws once Start
 * has fetched the label.
 */
using Entitas;
using Sfs2X.Entities.Data;
using TMPro;
using UnityEngine;

public class UserWonMatchScoreTextBinder : MonoBehaviour,IAnySFSObjectVarListener
{
    private TextMeshProUGUI _wonMatchText;
    
    void Start()
    {
        _wonMatchText = GetComponent<TextMeshProUGUI>();
        Contexts.sharedInstance.network.CreateEntity().AddAnySFSObjectVarListener(this);
        SetValue();
    }

    void OnEnable()
    {
        SetValue();
    }

    public void OnAnySFSObjectVar(NetworkEntity entity, string key, ISFSObject value)
    {
        if (!key.Equals("sync_profile"))
            return;
        ProfileData.Bind(value);
        SetValue();
    }

    void SetValue()
    {
        if (_wonMatchText != null)
        {
            Debug.Log("Won Match :::::: " + ProfileData.WinMatch.ToString());
            _wonMatchText.text = ProfileData.WinMatch.ToString();
        }
    }
}
