// Stand-in for the tweening library: tweens that move their target frame by frame over game time
// with their ease, end exactly on their end value, then call OnComplete once. The engine
// stand-in's frames drive them; a tween whose target has been destroyed stops without its callback.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease { OutQuad, Linear, InCirc, OutBounce }

    public enum RotateMode { Fast }

    public delegate void TweenCallback();
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T x);

    public class Tweener
    {
        internal UnityEngine.Object target;
        internal float duration, elapsed;
        internal bool speedBased, started;
        internal Ease ease = Ease.OutQuad;
        internal TweenCallback onComplete;
        // Captures the start values and gives the distance that a speed-based tween covers.
        internal Func<float> begin;
        internal Action<float> apply;

        public Tweener SetEase(Ease ease) { this.ease = ease; return this; }
        public Tweener SetSpeedBased(bool isSpeedBased = true) { speedBased = isSpeedBased; return this; }
        public Tweener OnComplete(TweenCallback action) { onComplete = action; return this; }

        internal static float Evaluate(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InCirc: return 1f - (float)Math.Sqrt(1f - t * t);
                case Ease.OutBounce:
                    if (t < 1 / 2.75f) return 7.5625f * t * t;
                    if (t < 2 / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
                    if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
                    t -= 2.625f / 2.75f;
                    return 7.5625f * t * t + 0.984375f;
                default: return t * (2f - t);
            }
        }
    }

    public static class DOTween
    {
        static readonly List<Tweener> running = new List<Tweener>();
        static bool hooked;

        internal static Tweener Add(UnityEngine.Object target, float duration, Func<float> begin, Action<float> apply)
        {
            if (!hooked)
            {
                hooked = true;
                EngineHost.LateTick += Tick;
                EngineHost.WorldReset += running.Clear;
            }
            var t = new Tweener { target = target, duration = duration, begin = begin, apply = apply };
            running.Add(t);
            return t;
        }

        static void Tick(float deltaTime)
        {
            foreach (var t in running.ToArray())
            {
                if (!running.Contains(t)) continue;
                if (!t.target) { running.Remove(t); continue; }
                if (!t.started)
                {
                    t.started = true;
                    float distance = t.begin();
                    if (t.speedBased) t.duration = t.duration > 0 ? distance / t.duration : 0;
                }
                t.elapsed += deltaTime;
                if (t.elapsed < t.duration)
                {
                    t.apply(Tweener.Evaluate(t.ease, t.elapsed / t.duration));
                    continue;
                }
                t.apply(1f);
                running.Remove(t);
                if (t.onComplete != null) t.onComplete();
            }
        }

        public static Tweener ToAlpha(DOGetter<Color> getter, DOSetter<Color> setter, float endValue, float duration)
        {
            Color from = default(Color);
            return Add(getter.Target as UnityEngine.Object ?? new UnityEngine.Object(), duration,
                () => { from = getter(); return Math.Abs(endValue - from.a); },
                e => { Color c = getter(); c.a = from.a + (endValue - from.a) * e; setter(c); });
        }
    }

    public static class ShortcutExtensions
    {
        static Tweener Move(Transform t, Func<Vector3, Vector3> end, float duration, bool local = false)
        {
            Vector3 from = Vector3.zero, to = Vector3.zero;
            return DOTween.Add(t, duration,
                () => { from = local ? t.localPosition : t.position; to = end(from); return Vector3.Distance(from, to); },
                e =>
                {
                    Vector3 p = e >= 1f ? to : from + (to - from) * e;
                    if (local) t.localPosition = p; else t.position = p;
                });
        }

        /// <summary>
        /// The snapping argument is ignored here and in the X and Y moves below, so positions move
        /// smoothly in this stub; DOTween rounds the moved values to whole numbers when snapping is
        /// true.
        /// </summary>
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return Move(target, p => endValue, duration);
        }

        public static Tweener DOMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return Move(target, p => new Vector3(endValue, p.y, p.z), duration);
        }

        public static Tweener DOMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return Move(target, p => new Vector3(p.x, endValue, p.z), duration);
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return Move(target, p => new Vector3(p.x, endValue, p.z), duration, true);
        }

        // Turns by the shortest way to the end rotation.
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            Quaternion from = Quaternion.identity, to = Quaternion.Euler(endValue);
            return DOTween.Add(target, duration,
                () => { from = target.rotation; return Quaternion.Angle(from, to); },
                e => target.rotation = e >= 1f ? to : Quaternion.SlerpUnclamped(from, to, e));
        }

        // Shakes around the start position with a strength that dies away, and ends where it started.
        public static Tweener DOShakePosition(this Transform target, float duration, float strength = 1, int vibrato = 10, float randomness = 90, bool snapping = false)
        {
            // In this stub, vibrato and randomness are ignored, and each frame picks a fresh
            // random offset in x and y only. DOTween uses vibrato for how often the shake changes
            // direction and randomness for how far that direction may turn.
            Vector3 start = Vector3.zero;
            return DOTween.Add(target, duration,
                () => { start = target.position; return 0; },
                e =>
                {
                    float s = strength * (1f - e);
                    target.position = e >= 1f ? start : start + new Vector3(UnityEngine.Random.Range(-s, s), UnityEngine.Random.Range(-s, s), 0);
                }).SetEase(Ease.Linear);
        }

        /// <summary>
        /// In this stub, vibrato and randomness are ignored as well, unlike in DOTween, which uses
        /// them to shape the shake.
        /// </summary>
        public static Tweener DOShakeRotation(this Transform target, float duration, Vector3 strength, int vibrato = 10, float randomness = 90)
        {
            Quaternion start = Quaternion.identity;
            return DOTween.Add(target, duration,
                () => { start = target.rotation; return 0; },
                e =>
                {
                    float k = 1f - e;
                    Vector3 r = new Vector3(UnityEngine.Random.Range(-1f, 1f) * strength.x, UnityEngine.Random.Range(-1f, 1f) * strength.y, UnityEngine.Random.Range(-1f, 1f) * strength.z) * k;
                    target.rotation = e >= 1f ? start : start * Quaternion.Euler(r);
                }).SetEase(Ease.Linear);
        }

        public static Tweener DOColor(this tk2dSprite target, Color endValue, float duration)
        {
            Color from = Color.white;
            return DOTween.Add(target, duration,
                () => { from = target.color; return 0; },
                e => target.color = e >= 1f ? endValue : Color.LerpUnclamped(from, endValue, e));
        }
    }
}
