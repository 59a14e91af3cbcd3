/*
 * Shows the main-wallet balance as rupees in a TextMeshPro label and keeps it current from
 * "sync_profile" network updates. Start fetches the label, registers this object as a listener on
 * a new network entity, and writes the value. OnEnable refreshes the value after that first Start.
 * Updates flagged "collectable" still bind the profile but leave the label and _coins unchanged,
 * so ShowCoinsAddEffect can later count up from the old amount to the new wallet.
 */
using System.Threading.Tasks;
using Sfs2X.Entities.Data;
using TMPro;
using UnityEngine;

public class ChipsTextBinder : MonoBehaviour, IAnySFSObjectVarListener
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
        // On first activation OnEnable runs before Start, so the label is still null here and
        // Start does the first write.
        if (_chipsText != null)
            SetValue();
    }

    public void OnAnySFSObjectVar(NetworkEntity entity, string key, ISFSObject value)
    {
        // Only the profile sync key is handled; every other object variable is ignored.
        if (!key.Equals("sync_profile")) return;

        ProfileData.Bind(value);

        if (!value.GetBool("collectable"))
        {
            SetValue();
        }
    }

    private void SetValue()
    {
        if (!ProfileData.Initialized) return;
        _coins = ProfileData.MainWallet;
        _chipsText.text = $"₹{_coins:N00}";
    }

    public async void ShowCoinsAddEffect()
    {
        // Nothing to animate when the profile isn't loaded or the shown amount already equals the
        // wallet.
        if (!ProfileData.Initialized || ProfileData.MainWallet == _coins)
            return;
        var remain = ProfileData.MainWallet - _coins;
        // Integer division: a gain of 1050 gives 52 per step, so the twenty steps add only 1040.
        // The final assignment after the loop sets the exact wallet. A smaller wallet gives a
        // negative step, so the label counts down.
        var steps = remain / 20;
        var gameConstants = SingletonScriptableObject<GameConstants>.Instance;

        await Task.Delay(System.TimeSpan.FromMilliseconds(gameConstants.collectDelayInMills));
        for (var i = 0; i < 20; i++)
        {
            _coins += steps;
            // While counting, the number is written without the rupee sign; the final write
            // restores it.
            _chipsText.text = $"{_coins:N0}";
            await Task.Delay(System.TimeSpan.FromMilliseconds(gameConstants.collectStepDelayInMills));
        }

        _coins = ProfileData.MainWallet;
        _chipsText.text = $"₹{_coins:N00}";
    }
}
