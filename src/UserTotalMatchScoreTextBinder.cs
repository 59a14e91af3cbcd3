/*
 * Shows ProfileData.TotalMatch as text in a TextMeshPro label. Start fetches the label and
 * registers a listener on a new network entity; a "sync_profile" object variable is bound into
 * ProfileData and the count is redrawn. OnEnable redraws as well once the label exists.
 */
using Entitas;
using Sfs2X.Entities.Data;
using TMPro;
using UnityEngine;

public class UserTotalMatchScoreTextBinder : MonoBehaviour,IAnySFSObjectVarListener
{
    private TextMeshProUGUI _totalMatchText;
    
    void Start()
    {
        _totalMatchText = GetComponent<TextMeshProUGUI>();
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
        if (_totalMatchText != null)
        {
            _totalMatchText.text = ProfileData.TotalMatch.ToString();
        }
    }
}
