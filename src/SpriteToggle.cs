/*
 * Swaps the Image sprite to match a Toggle's state.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpriteToggle : MonoBehaviour
{
    public Sprite selectedSprite, normalSprite;
    private Toggle _toggle;
    private Image _image;

    private void Awake()
    {
        _toggle = GetComponent<Toggle>();
        _image = GetComponent<Image>();
    }

    private void Start()
    {
        _toggle.onValueChanged.AddListener(OnValueChange);
        // Applies the starting state once, since the listener fires only on later changes.
        OnValueChange(_toggle.isOn);
    }

    void OnValueChange(bool isOn)
    {
        _image.sprite = isOn ? selectedSprite : normalSprite;
    }
}
