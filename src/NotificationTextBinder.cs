/*
 * Shows the profile's notification count in a label and shows the badge only when the count is
 * above zero. Start registers this object for network updates. Each "sync_profile" update rebinds
 * the profile and redraws, whether or not it is collectable.
 */
using Sfs2X.Entities.Data;
using TMPro;
using UnityEngine;

public class NotificationTextBinder : MonoBehaviour, IAnySFSObjectVarListener
{
    public TextMeshProUGUI _notificationCountText;
    public GameObject badgeObj;
    private int _notificationCount;

    private void Start()
    {
        Contexts.sharedInstance.network.CreateEntity().AddAnySFSObjectVarListener(this);
        SetValue();
    }

    private void OnEnable()
    {
        // The label is assigned in the inspector, so this can run before Start. SetValue then does
        // nothing until the profile is initialized.
        if (_notificationCountText != null)
            SetValue();
    }

    public void OnAnySFSObjectVar(NetworkEntity entity, string key, ISFSObject value)
    {
        if (!key.Equals("sync_profile")) return;
        ProfileData.Bind(value);
        SetValue();
    }

    private void SetValue()
    {
        if (!ProfileData.Initialized) return;
        _notificationCount = ProfileData.NotificationCount;
        _notificationCountText.text = _notificationCount.ToString();
        badgeObj.SetActive(_notificationCount > 0);
    }
}
