// Stand-in for DOTween's shortcut extensions (DG.Tweening.ShortcutExtensions): the DO... methods src/ calls,
// each a tween of one value of its target; DOKill and DOComplete act on the target's playing tweens.
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        static Vector3 Lerp(Vector3 a, Vector3 b, float p) => a + (b - a) * p;
        static Vector3 Uniform(float f) => new Vector3(f, f, f);
        static float LerpF(float a, float b, float p) => a + (b - a) * p;

        /// <summary>
        /// The snapping argument is ignored here, while in DOTween true rounds the tweened values
        /// to integers.
        /// </summary>
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return new ValueTweener<Vector3>(target, () => target.position, v => target.position = v, endValue,
                duration, Lerp, Uniform);
        }

        /// <summary>
        /// As in DOMove, snapping is ignored here.
        /// </summary>
        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return new ValueTweener<Vector3>(target, () => target.localPosition, v => target.localPosition = v,
                endValue, duration, Lerp, Uniform);
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return new ValueTweener<Vector3>(target, () => target.localScale, v => target.localScale = v,
                Uniform(endValue), duration, Lerp, Uniform);
        }

        // FastBeyond360: the Euler angles move from the current ones to endValue, beyond 360 as given.
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode)
        {
            return new ValueTweener<Vector3>(target, () => target.rotation.eulerAngles,
                v => target.rotation = Quaternion.Euler(v), endValue, duration, Lerp, Uniform);
        }

        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
        {
            return new ValueTweener<float>(target, () => target.alpha, v => target.alpha = v, endValue, duration,
                LerpF, f => f);
        }

        public static Tweener DOFillAmount(this Image target, float endValue, float duration)
        {
            return new ValueTweener<float>(target, () => target.fillAmount, v => target.fillAmount = v,
                endValue, duration, LerpF, f => f);
        }

        public static int DOComplete(this Component target, bool withCallbacks = false)
        {
            return DOTween.ForTarget(target, true, false);
        }

        public static int DOKill(this Component target, bool complete = false)
        {
            return DOTween.ForTarget(target, complete, true);
        }
    }
}
