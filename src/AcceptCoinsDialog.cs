/*
 * Shows a coin reward popup when the network layer reports a "show_collect" object variable, and
 * plays a coin-flight effect when the player claims. The listener added in Start is called for
 * object variable changes on any network entity, so the key check decides which updates open the
 * panel.
 */
using Sfs2X.Entities.Data;
using TMPro;
using UnityEngine;

public class AcceptCoinsDialog : MonoBehaviour, IAnySFSObjectVarListener
{
    public GameObject panel;
    public TextMeshProUGUI coinsText;

    public GameObject collectButton;

    void Start()
    {
        Contexts.sharedInstance.network.CreateEntity().AddAnySFSObjectVarListener(this);
    }

    void ShowDialog()
    {
        AudioService.Singleton.Play(SoundType.PopUpOpen);
        panel.SetActive(true);
    }

    public void OnAnySFSObjectVar(NetworkEntity entity, string key, ISFSObject value)
    {
        if (!key.Equals("show_collect")) return;

        int coins = value.GetInt("coins");
        coinsText.text = coins.ToString();
        ShowDialog();
    }

    public void OnClaimButtonClick()
    {
        ParticleManager.Instance.PlayCoinsMove(collectButton.transform.position,
            DashboardUI.Instance.coinsTarget.transform.position);
    }
}
