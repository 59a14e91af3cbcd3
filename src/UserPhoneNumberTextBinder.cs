/*
 * Shows ProfileData.PhoneNumber in a TMP input field. Start fetches the field and registers a
 * listener on a new network entity; a "sync_profile" object variable is bound into ProfileData
 * before the refresh. Nothing is written until the field exists and ProfileData is initialized.
 */
using Entitas;
using Sfs2X.Entities.Data;
using TMPro;
using UnityEngine;

public class UserPhoneNumberTextBinder : MonoBehaviour, IAnySFSObjectVarListener
{
    private TMP_InputField _phoneNumberText;
    
    void Start()
    {
        _phoneNumberText = GetComponent<TMP_InputField>();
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
        if (_phoneNumberText != null && ProfileData.Initialized)
        {
            _phoneNumberText.text = ProfileData.PhoneNumber;
        }
    }
}
