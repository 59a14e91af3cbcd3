/*
 * Spins the object with a DOTween rotation, by default one full turn around Z every half second,
 * looping forever.
 */
using DG.Tweening;
using UnityEngine;

public class TransformRotator : MonoBehaviour
{
    public bool infinite = true;
    
    public float duration = .5f;
    public RotateMode rotateMode = RotateMode.FastBeyond360;
    public Vector3 angle = new Vector3(0, 0, 360);

    Transform _object;

    private void Awake()
    {
        _object = GetComponent<Transform>();
    }

    [ContextMenu("Start")]
    void Start()
    {
        // Kills running tweens first, so calling Start again from the context menu doesn't stack
        // rotations.
        _object.DOKill();
        var tween = _object.DORotate(angle, duration, rotateMode).SetEase(Ease.Linear);

        if (infinite)
            tween.SetLoops(-1);
    }

    private void OnDestroy()
    {
        _object.DOKill();
    }
}
