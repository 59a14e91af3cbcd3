/*
 * Scales a RectTransform down on screens wider than the design aspect, both at start and on each
 * re-enable. The scale is kept between 0.85 and defaultScale.
 */
using UnityEngine;

public class ResolutionwiseScaleChange : MonoBehaviour
{

    RectTransform _rect;
    public float defaultAspectRation;
    public float defaultScale;
    // Start is called before the first frame update
    void Start()
    {
        _rect = GetComponent<RectTransform>();
        setScale();
    }

    private void OnEnable()
    {
        if (_rect != null)
        {
            setScale();
        }
    }

    void setScale()
    {
        float actualAspectRation = Camera.main.aspect;

        // Example: 0.5625, scale 1 and screen 0.75 give 0.75, which is raised to 0.85.
        float setScale = (defaultAspectRation * defaultScale) / actualAspectRation;

        if (setScale < 0.85f)
            setScale = 0.85f;

        if (setScale < defaultScale)
        {
            _rect.localScale = new Vector3(setScale, setScale, 1f);
        }
    }
}
