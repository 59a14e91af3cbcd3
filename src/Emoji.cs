/*
 * Floats a spawned emoji 1.5 units up with a slight random sideways drift while fading it out,
 * then destroys it; SetId chooses the sprite shown.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;

public class Emoji : MonoBehaviour
{
    public float duration = 2f;

    public Ease animationEase = Ease.InQuad;

    public TextMeshProUGUI emojiText;

    void Start()
    {
        Animate();
    }

    private void Animate()
    {
        var xOffSet = Random.Range(-.2f, .2f);
        var target = transform.position + new Vector3(xOffSet, 1.5f, 0);
        // The first half fades from 1 to 0.8; the tween inserted at the midpoint fades to 0, e.g.
        // from 1s to 2s when duration is 2.
        DOTween.Sequence()
            .Append(transform.DOMove(target, duration))
            .Join(transform.GetComponent<CanvasGroup>().DOFade(.8f, duration / 2f).From(1f, true))
            .Insert(duration / 2f, transform.GetComponent<CanvasGroup>().DOFade(0, duration / 2f))
            .SetEase(animationEase).OnComplete(() => { Destroy(gameObject); });
    }

    public void SetId(int id)
    {
        emojiText.text = $"<sprite={id}>";
    }
}
