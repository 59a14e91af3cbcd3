/*
 * Shows the network's online user count in a label. Start creates a listener entity so each
 * user-count change redraws the label. OnEnable refreshes it after the first Start.
 */
using TMPro;
using UnityEngine;

public class OnlinePlayerTextBinder : MonoBehaviour, IAnyUserCountListener
{
    private TextMeshProUGUI _onlinePlayerText;
    private NetworkEntity _listener;

    private void Start()
    {
        _onlinePlayerText = GetComponent<TextMeshProUGUI>();
        _listener = Contexts.sharedInstance.network.CreateEntity();
        _listener.AddAnyUserCountListener(this);
    }

    private void OnDestroy()
    {
        // Destroys the listener entity with this object, so later count changes no longer reach a
        // destroyed label.
        _listener?.Destroy();
    }

    private void OnEnable()
    {
        if (_onlinePlayerText != null)
            SetValue();
    }

    private void SetValue()
    {
        var network = Contexts.sharedInstance.network;
        // No write until the network has a user count; the label keeps its current text.
        if (network.hasUserCount)
        {
            _onlinePlayerText.text = $"{network.userCount.Value}";
        }
    }

    public void OnAnyUserCount(NetworkEntity entity, int value)
    {
        SetValue();
    }
}
