/*
 * Writes this toggle's PlayerCount to GameData.PlayerCount when the toggle is on at enable time or
 * turns on. Turning it off writes nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerCountToggle : MonoBehaviour
{
    public int PlayerCount;
    private Toggle _toggle;

    private void Awake()
    {
        _toggle = GetComponent<Toggle>();
    }

    private void OnEnable()
    {
        if (_toggle.isOn) GameData.PlayerCount = PlayerCount;
    }

    private void Start()
    {
        _toggle.onValueChanged.AddListener((isOn) =>
        {
            AudioService.Singleton.Play(SoundType.ButtonClick);
            if (isOn)
                GameData.PlayerCount = PlayerCount;
        });
    }
}
