/*
 * Reduces a VerticalLayoutGroup's spacing in proportion on screens wider than the design aspect,
 * at start and on each re-enable.
 */
using UnityEngine;
using UnityEngine.UI;

public class ResolutionwiseVerticalLayoutChange : MonoBehaviour
{

    VerticalLayoutGroup _verticalLayout;
    public float defaultAspectRation;
    public float defaultSpacing;
    // Start is called before the first frame update
    void Start()
    {
        _verticalLayout = GetComponent<VerticalLayoutGroup>();
        setSpacing();
    }

    private void OnEnable()
    {
        // The first OnEnable runs before Start, while the layout is still null.
        if (_verticalLayout != null)
        {
            setSpacing();
        }
    }

    void setSpacing()
    {
        float actualAspectRation = Camera.main.aspect;

        // Example: 0.5625, spacing 40 and screen 0.75 give 30. An equal result is also assigned,
        // and a larger one is ignored.
        float setSpacing = (defaultAspectRation * defaultSpacing) / actualAspectRation;
        if (setSpacing <= defaultSpacing)
        {
            _verticalLayout.spacing = setSpacing;
        }
    }
}
