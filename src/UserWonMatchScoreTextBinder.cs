using Entitas;
using Sfs2X.Entities.Data;
using TMPro;
using UnityEngine;

public class UserWonMatchScoreTextBinder : MonoBehaviour,IAnySFSObjectVarListener
{
    private TextMeshProUGUI _nameText;
    
    void Start()
    {
        _nameText = GetComponent<TextMeshProUGUI>();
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
        if (_nameText != null)
        {
            Debug.Log("Won Match :::::: " + ProfileData.WinMatch.ToString());
            _nameText.text = ProfileData.WinMatch.ToString();
        }
    }
}
