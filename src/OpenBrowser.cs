using UnityEngine;
using UnityEngine.UI;

public class OpenBrowser : MonoBehaviour
{
    //Declared a button component
    private Button _button;

    //Declared a url string to get url
    public string url;

    private void Awake()
    {
        //get the button component from the attached game object
        _button = GetComponent<Button>();
    }

    private void OnEnable()
    {
        //on button click listion to onButtonClick method
        _button.onClick.AddListener(OnButtonClick);
    }

    private void OnDisable()
    {
        //on button background remove listion to onButtonClick method
        _button.onClick.RemoveListener(OnButtonClick);
    }

    void OnButtonClick()
    {
        Application.OpenURL(url);
    }
}
