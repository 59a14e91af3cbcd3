/*
 * Shows ProfileData.TotalWalletAmount as rupees in a TextMeshPro label. Start registers this
 * object for network updates and writes the value, and later enables refresh it. "sync_profile"
 * updates flagged "collectable" rebind the profile without redrawing.
 */
using Sfs2X.Entities.Data;
using TMPro;
using UnityEngine;

public class TotalWalletTextBinder : MonoBehaviour, IAnySFSObjectVarListener
{
    private TextMeshProUGUI _chipsText;
    private int _coins;

    private void Start()
    {
        _chipsText = GetComponent<TextMeshProUGUI>();
        Contexts.sharedInstance.network.CreateEntity().AddAnySFSObjectVarListener(this);
        SetValue();
    }

    private void OnEnable()
    {
        if (_chipsText != null)
            SetValue();
    }

    public void OnAnySFSObjectVar(NetworkEntity entity, string key, ISFSObject value)
    {
        if (!key.Equals("sync_profile")) return;

        ProfileData.Bind(value);

        // A collectable update leaves the label on its previous total.
        if (!value.GetBool("collectable"))
        {
            SetValue();
        }
    }

    private void SetValue()
    {
        if (!ProfileData.Initialized) return;
        _coins = ProfileData.TotalWalletAmount;
        _chipsText.text = $"₹{_coins:N00}";
    }
}
