/*
 * Keeps GameData.SelectedColor in step with a UI toggle, writing this toggle's color when it is on
 * at enable time or when it turns on.
 */
using Ludo.Data;
using UnityEngine;
using UnityEngine.UI;

public class CharacterColorToggle : MonoBehaviour
{
    public Ludo.Data.Color characterColor;
    private Toggle _toggle;

    private void Awake()
    {
        _toggle = GetComponent<Toggle>();
    }

    private void OnEnable()
    {
        if (_toggle.isOn) GameData.SelectedColor = characterColor;
    }

    private void Start()
    {
        _toggle.onValueChanged.AddListener((isOn) =>
        {
            AudioService.Singleton.Play(SoundType.ButtonClick);
            // Turning off writes nothing; the value changes only when some toggle turns on.
            if (isOn)
                GameData.SelectedColor = characterColor;
        });
    }
}
