using TMPro;
using UnityEngine;

public class OnlinePlayerTextBinder : MonoBehaviour, IAnyUserCountListener
{
    private TextMeshProUGUI _onlinePlayerText;

    private void Start()
    {
        _onlinePlayerText = GetComponent<TextMeshProUGUI>();
        Contexts.sharedInstance.network.CreateEntity().AddAnyUserCountListener(this);
    }

    private void OnEnable()
    {
        if (_onlinePlayerText != null)
            SetValue();
    }

    private void SetValue()
    {
        var network = Contexts.sharedInstance.network;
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
