/*
 * Plays a scale-up pop from zero to full size each time the object is enabled.
 */
using DG.Tweening;
using UnityEngine;

public class PopupAnimation : MonoBehaviour
{
    public GameConstants gameConstants;
    public float duration = 0.4f;
    public Ease ease = Ease.OutBack;
    public Transform dialogPanel;

    private void Awake()
    {
        if (dialogPanel == null)
            dialogPanel = transform;
    }

    private void OnEnable()
    {
        // An assigned GameConstants overrides the inspector duration and ease.
        if (gameConstants)
        {
            duration = gameConstants.popupDuration;
            ease = gameConstants.popupEase;
        }

        dialogPanel.DOScale(1, duration).SetEase(ease).From(0f);
    }
}
