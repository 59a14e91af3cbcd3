/*
 * Fills a TMP input field with ProfileData.EmailID. Start registers a listener on a new network
 * entity; when a "sync_profile" object variable arrives, it is bound into ProfileData and the
 * field is refreshed. OnEnable also refreshes, but does nothing before Start has fetched the
 * field.
 */
using Entitas;
using Sfs2X.Entities.Data;
using TMPro;
using UnityEngine;

public class UserEmailTextBinder : MonoBehaviour,IAnySFSObjectVarListener
{
    private TMP_InputField _mailText;
    
    void Start()
    {
        _mailText = GetComponent<TMP_InputField>();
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
        if (_mailText != null)
        {
            _mailText.text = ProfileData.EmailID;
        }
    }
}
