// Stand-in for DOTween (DG.Tweening): tweens move their values over their duration on the frame clock
// (Time.deltaTime, ticked from UnityEngine.PlayerLoop.Updated) and raise OnComplete; sequences, delays,
// loops, From, DOKill and DOComplete as src/ calls them.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public delegate void DOSetter<in T>(T pNewValue);

    // Numbers as in DOTween, so serialized values keep their meaning; 0 (unset) eases as OutQuad.
    public enum Ease
    {
        Linear = 1,
        InQuad = 5,
        OutQuart = 12,
        OutQuint = 15,
        OutBack = 27,
    }

    public enum RotateMode
    {
        FastBeyond360 = 1,
    }

    public abstract class Tween
    {
        internal object target;
        internal float delay;
        internal float duration;
        internal int loops = 1;
        internal Ease ease;
        internal TweenCallback onComplete;
        internal bool active = true;
        internal bool completed;
        internal float elapsed;

        internal Tween()
        {
            DOTween.Add(this);
        }

        internal bool Infinite => loops < 0;
        internal float FullDuration => Infinite ? float.PositiveInfinity : delay + duration * loops;

        internal virtual bool TargetDestroyed => target is UnityEngine.Object o && o == null;

        // Position (0..1, eased) inside the current loop at time t (delay included), or -1 before the delay ends.
        internal float EasedPosition(float t)
        {
            t -= delay;
            if (t < 0) return -1;
            if (duration <= 0) return 1;
            float p;
            if (!Infinite && t >= duration * loops) p = 1;
            else p = (t % duration) / duration;
            return DOTween.Evaluate(ease, p);
        }

        // Moves the tween to time t (delay included).
        internal abstract void Goto(float t);

        // Advances a playing top-level tween; completes and kills it at its end.
        internal void Advance(float dt)
        {
            elapsed += dt;
            if (Infinite || elapsed < FullDuration)
            {
                Goto(elapsed);
                return;
            }
            Finish();
        }

        internal void Finish()
        {
            if (Infinite) return;
            elapsed = FullDuration;
            Goto(elapsed);
            completed = true;
            DOTween.Remove(this);
            onComplete?.Invoke();
        }
    }

    public abstract class Tweener : Tween
    {
        internal abstract void SetFrom(float value, bool setImmediately);
    }

    // A tween of one value of type T between a start and an end value.
    internal sealed class ValueTweener<T> : Tweener
    {
        readonly Func<T> getter;
        readonly DOSetter<T> setter;
        readonly Func<T, T, float, T> lerp;
        readonly Func<float, T> fromFloat;
        readonly T end;
        T start;
        bool started;
        bool hasFrom;

        internal ValueTweener(object target, Func<T> getter, DOSetter<T> setter, T end, float duration,
            Func<T, T, float, T> lerp, Func<float, T> fromFloat)
        {
            this.target = target;
            this.getter = getter;
            this.setter = setter;
            this.end = end;
            this.duration = duration;
            this.lerp = lerp;
            this.fromFloat = fromFloat;
        }

        internal void SetStart(T value)
        {
            start = value;
            hasFrom = true;
        }

        internal override void SetFrom(float value, bool setImmediately)
        {
            var from = fromFloat(value);
            SetStart(from);
            if (setImmediately && !TargetDestroyed) setter(from);
        }

        internal override void Goto(float t)
        {
            if (TargetDestroyed) return;
            var p = EasedPosition(t);
            if (p < 0) return;
            if (!started)
            {
                started = true;
                if (!hasFrom) start = getter();
            }
            setter(lerp(start, end, p));
        }
    }

    public sealed class Sequence : Tween
    {
        readonly List<(float at, Tween tween)> children = new List<(float, Tween)>();
        float lastAt;

        internal void Add(float at, Tween tween)
        {
            DOTween.Remove(tween);
            children.Add((at, tween));
            lastAt = at;
            duration = Math.Max(duration, at + tween.FullDuration);
        }

        internal override void Goto(float t)
        {
            // A sequence with no SetEase eases its whole timeline as OutQuad here, because ease 0
            // falls to the default case of Evaluate; in DOTween, sequences default to Ease.Linear
            // regardless of the global default ease.
            var p = EasedPosition(t);
            if (p < 0) return;
            var s = p * duration;
            foreach (var (at, tween) in children)
            {
                var local = s - at;
                if (local < 0 || tween.completed) continue;
                var full = tween.FullDuration;
                tween.Goto(Math.Min(local, full));
                if (local >= full)
                {
                    tween.completed = true;
                    tween.onComplete?.Invoke();
                }
            }
        }

        // A sequence whose tweens' targets were destroyed is killed with them.
        internal override bool TargetDestroyed => children.Exists(c => c.tween.TargetDestroyed);

        internal float End => duration;
        internal float LastAt => lastAt;
    }

    public static class DOTween
    {
        static readonly List<Tween> playing = new List<Tween>();
        static bool hooked;

        public static Sequence Sequence()
        {
            return new Sequence();
        }

        public static Tweener To(DOSetter<float> setter, float startValue, float endValue, float duration)
        {
            var t = new ValueTweener<float>(null, () => startValue, setter, endValue, duration,
                (a, b, p) => a + (b - a) * p, f => f);
            t.SetStart(startValue);
            return t;
        }

        internal static void Add(Tween tween)
        {
            if (!hooked)
            {
                hooked = true;
                PlayerLoop.Updated += Tick;
            }
            playing.Add(tween);
        }

        internal static void Remove(Tween tween)
        {
            tween.active = false;
            playing.Remove(tween);
        }

        // Completes (if asked) and kills (if asked) the playing tweens of a target; returns how many.
        internal static int ForTarget(object target, bool complete, bool kill)
        {
            var count = 0;
            foreach (var t in playing.ToArray())
            {
                if (!t.active || !ReferenceEquals(t.target, target)) continue;
                count++;
                if (complete) t.Finish();
                if (kill) Remove(t);
            }
            return count;
        }

        static void Tick()
        {
            var dt = Time.deltaTime;
            foreach (var t in playing.ToArray())
            {
                if (!t.active) continue;
                if (t.TargetDestroyed) Remove(t);
                else t.Advance(dt);
            }
        }

        internal static float Evaluate(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InQuad: return t * t;
                case Ease.OutQuart: return 1 - (float)Math.Pow(1 - t, 4);
                case Ease.OutQuint: return 1 - (float)Math.Pow(1 - t, 5);
                case Ease.OutBack:
                    const float s = 1.70158f;
                    t -= 1;
                    return t * t * ((s + 1) * t + s) + 1;
                default: return -t * (t - 2);
            }
        }
    }
}
