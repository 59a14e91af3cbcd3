/*
 * Both public entry points end in a "Coming Soon" alert and ignore the coupon code and amount. kp
 * handles web-view messages by path. For cancel, sucess and failed it clears the cache, hides the
 * view, restores the toolbar and requests a profile reload for "The Lobby".
 */
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using UnityEngine.Events;
using System.IO;

public class PaytmController : MonoBehaviour
{
    public static PaytmController Instance;

    private UniWebView _webView;


    void Awake()
    {
        // Keeps the first instance. Later ones stay alive but are not registered.
        if (Instance == null)
        {
            Instance = this;
        }
    }

    public void Action_OpenPaytmForOffer(string CoupneCode, int couponAmount)
    {
        opnePaytm(CoupneCode, couponAmount);
    }

    /// <summary>
    /// The coupneCode argument is not passed on.
    /// </summary>
    public void Action_OpenPaytm(string coupneCode = "")
    {
        opnePaytm("",-1);
    }

    void opnePaytm(string coupneCode = "", int couponAmount = -1)
    {
        // The callback is empty, so closing the alert does nothing further.
        AlertDialog.Instance.Show("Alert", "Coming Soon", () =>
        {

        });
    }
    private void kp(UniWebView view, UniWebViewMessage message)
    {
        Debug.Log(message.ToString());
        // Paths must match exactly, including the spelling "sucess". Any other path is only
        // logged.
        switch (message.Path)
        {
            case "cancel":
                Debug.Log("Cancel");
                _webView.CleanCache();
                _webView.Hide(false, UniWebViewTransitionEdge.None, 0.4f, null);
                _webView.SetShowToolbar(true, false, true, false);
                NetworkEntityService.Singleton.CreateObjectMessageEntity(CommandType.SyncProfileReload, null, "The Lobby");
                break;
            case "sucess":
                Debug.Log("sucess");
                _webView.CleanCache();
                _webView.Hide(false, UniWebViewTransitionEdge.None, 0.4f, null);
                _webView.SetShowToolbar(true, false, true, false);
                NetworkEntityService.Singleton.CreateObjectMessageEntity(CommandType.SyncProfileReload, null, "The Lobby");

                break;
            case "failed":
                Debug.Log("failed");
                _webView.CleanCache();
                _webView.Hide(false, UniWebViewTransitionEdge.None, 0.4f, null);
                _webView.SetShowToolbar(true, false, true, false);
                NetworkEntityService.Singleton.CreateObjectMessageEntity(CommandType.SyncProfileReload, null, "The Lobby");

                break;
        }
    }
}
