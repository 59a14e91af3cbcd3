/*
 * Shows the win wallet as a rupee amount with no decimals, for example 1500 as ₹1,500 under a
 * culture that uses commas. A listener on a new network entity binds "sync_profile" object
 * variables into ProfileData. The label is redrawn only once ProfileData is initialized.
 */
using Entitas;
using Sfs2X.Entities.Data;
using TMPro;
using UnityEngine;

public class WinChipsTextBinder : MonoBehaviour, IAnySFSObjectVarListener
{
    private TextMeshProUGUI _chipsText;
    private int _WinCoins = 0;
    void Start()
    {
        _chipsText = GetComponent<TextMeshProUGUI>();
        Contexts.sharedInstance.network.CreateEntity().AddAnySFSObjectVarListener(this);
        SetValue();
    }

    void OnEnable()
    {
        // SetValue does not check the label itself, so this guard skips the OnEnable that runs
        // before Start.
        if (_chipsText != null)
        {
            SetValue();
        }
    }

    public void OnAnySFSObjectVar(NetworkEntity entity, string key, ISFSObject value)
    {
        if (!key.Equals("sync_profile"))
            return;
        ProfileData.Bind(value);
        // The profile is still bound, but updates flagged "collectable" leave the displayed amount
        // unchanged.
        if (value.GetBool("collectable"))
            return;
        SetValue();
        
        
    }

    void SetValue()
    {
        if (ProfileData.Initialized)
        {
            _WinCoins = ProfileData.WinWallet;
            _chipsText.text = string.Format("₹{0:N00}", _WinCoins);
        }
    }
}
