/*
 * Loads ProfileData.ProfilePic into a NetworkRawImage. It refreshes at Start, on enable, and
 * whenever a "sync_profile" object variable is bound into ProfileData through the listener
 * registered on a new network entity.
 */
using Entitas;
using Sfs2X.Entities.Data;
using TMPro;
using UnityEngine;

public class UserProfilePicBinder : MonoBehaviour, IAnySFSObjectVarListener
{
    private NetworkRawImage _imgProfilePic;
    
    void Start()
    {
        _imgProfilePic = GetComponent<NetworkRawImage>();
        Contexts.sharedInstance.network.CreateEntity().AddAnySFSObjectVarListener(this);
        SetValue();
    }

    void OnEnable()
    {
        // SetValue has no null check of its own, so this guard skips the OnEnable that Unity runs
        // before Start.
        if(_imgProfilePic != null)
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
        _imgProfilePic.SetImageUrl(ProfileData.ProfilePic);
    }
}
