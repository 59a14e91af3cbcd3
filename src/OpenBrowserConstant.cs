/*
 * Opens a URL on button click. The URL is looked up once in Awake from the shared GameConstants
 * asset by matching the configured type. The click listener is added while the component is
 * enabled and removed when it is disabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class OpenBrowserConstant : MonoBehaviour
{
    public GameConstant type;
    private Button _button;

    private string urlValue;

    private void Awake()
    {
        _button = GetComponent<Button>();
            urlValue = SingletonScriptableObject<GameConstants>.Instance.gameConstant.Find(x => x.type == type).value;
    }

    private void OnEnable()
    {
        _button.onClick.AddListener(OnButtonClick);
    }

    private void OnDisable()
    {
        _button.onClick.RemoveListener(OnButtonClick);
    }

    void OnButtonClick()
    {
        Application.OpenURL(urlValue);
    }
}
