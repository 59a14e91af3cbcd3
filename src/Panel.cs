/*
 * Base for panels that show or hide one serialized GameObject; Instance stays null until Awake
 * finds the scene's object of type T and stores it.
 */
using UnityEngine;
using Object = UnityEngine.Object;

public class Panel<T> : MonoBehaviour where T : MonoBehaviour
{
    public static T Instance = _instance;
    private static T _instance;
    [SerializeField] private GameObject panel;

    private void Awake()
    {
        _instance = Object.FindObjectOfType<T>();
        Instance = _instance;
    }

    public void Open()
    {
        panel.SetActive(true);
    }

    public void Close()
    {
        panel.SetActive(false);
    }

    public bool IsOpen => panel.activeSelf;
}
