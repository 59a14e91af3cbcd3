/*
 * Shrinks a RectTransform's height in proportion when the screen is wider than the design aspect,
 * both at start and on each re-enable. The height never grows.
 */
using UnityEngine;

public class ResolutionwiseHeightChange : MonoBehaviour
{

    RectTransform _rect;
    public float defaultAspectRation;
    public float defaultHeight;
    // Start is called before the first frame update
    void Start()
    {
        _rect = GetComponent<RectTransform>();
        setHeight();
    }

    private void OnEnable()
    {
        if (_rect != null)
        {
            setHeight();
        }
    }

    void setHeight()
    {
        float actualAspectRation = Camera.main.aspect;

        // Example: design aspect 0.5625, height 200 and screen aspect 0.75 give 150, which is
        // applied. Narrower screens give more than 200 and are ignored.
        float setHeight = (defaultAspectRation * defaultHeight) / actualAspectRation;
        if (setHeight < defaultHeight)
        {
            _rect.sizeDelta = new Vector2(_rect.sizeDelta.x, setHeight);
        }
    }
}
