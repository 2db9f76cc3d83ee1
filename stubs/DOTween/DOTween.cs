// Stand-in for DOTween (DG.Tweening.DOTween): makes tweens and sequences and keeps the live ones.
// A hidden object kept across scene loads steps them each frame by Time.deltaTime.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTween
    {
        public static AutoPlay defaultAutoPlay = AutoPlay.All;

        private static readonly List<Tween> tweens = new List<Tween>();
        private static TweenRunner runner;

        public static Sequence Sequence()
        {
            return new Sequence();
        }

        public static TweenerCore<float, float, FloatOptions> To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return new TweenerCore<float, float, FloatOptions>(getter, setter, endValue, duration,
                () => getter(), (a, b) => a + b, (a, b, p) => a + (b - a) * p);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
        {
            return new TweenerCore<Vector3, Vector3, VectorOptions>(getter, setter, endValue, duration,
                () => getter(), (a, b) => a + b, (a, b, p) => Vector3.LerpUnclamped(a, b, p));
        }

        public static TweenerCore<Color, Color, ColorOptions> To(DOGetter<Color> getter, DOSetter<Color> setter, Color endValue, float duration)
        {
            return new TweenerCore<Color, Color, ColorOptions>(getter, setter, endValue, duration,
                () => getter(),
                (a, b) => new Color(a.r + b.r, a.g + b.g, a.b + b.b, a.a + b.a),
                (a, b, p) => new Color(a.r + (b.r - a.r) * p, a.g + (b.g - a.g) * p, a.b + (b.b - a.b) * p, a.a + (b.a - a.a) * p));
        }

        // Tweens only the alpha; the colour's other channels are left as they are at each step.
        public static TweenerCore<Color, Color, ColorOptions> ToAlpha(DOGetter<Color> getter, DOSetter<Color> setter, float endValue, float duration)
        {
            return new TweenerCore<Color, Color, ColorOptions>(getter, setter, new Color(0f, 0f, 0f, endValue), duration,
                () => getter(),
                (a, b) => new Color(b.r, b.g, b.b, a.a + b.a),
                (a, b, p) =>
                {
                    Color c = getter();
                    c.a = a.a + (b.a - a.a) * p;
                    return c;
                });
        }

        public static int Kill(object targetOrId, bool complete = false)
        {
            int n = 0;
            foreach (Tween t in tweens.ToArray())
            {
                if (!Equals(t.id, targetOrId) && !Equals(t.target, targetOrId)) continue;
                t.DoKill(complete);
                n++;
            }
            return n;
        }

        // The live tweens with this id, or null when there are none.
        public static List<Tween> TweensById(object id, bool playingOnly = false)
        {
            List<Tween> found = null;
            foreach (Tween t in tweens)
            {
                if (!t.active || !Equals(t.id, id) || (playingOnly && !t.playing)) continue;
                if (found == null) found = new List<Tween>();
                found.Add(t);
            }
            return found;
        }

        public static int PauseAll()
        {
            foreach (Tween t in tweens) t.playing = false;
            return tweens.Count;
        }

        public static int PlayAll()
        {
            foreach (Tween t in tweens) t.playing = true;
            return tweens.Count;
        }

        internal static void Add(Tween t)
        {
            if (runner == null)
            {
                // The runner went with the engine's world, so the tweens of that world go too.
                if (!ReferenceEquals(runner, null))
                {
                    foreach (Tween old in tweens) old.active = false;
                    tweens.Clear();
                }
                GameObject go = new GameObject("[DOTween]");
                UnityEngine.Object.DontDestroyOnLoad(go);
                runner = go.AddComponent<TweenRunner>();
            }
            tweens.Add(t);
        }

        internal static void Remove(Tween t)
        {
            tweens.Remove(t);
        }

        // Runs the live tweens on by deltaTime; one that finishes calls OnComplete and is dropped.
        internal static void Step(float deltaTime)
        {
            foreach (Tween t in tweens.ToArray())
            {
                if (!t.active || !t.playing) continue;
                UnityEngine.Object targetObject = t.target as UnityEngine.Object;
                if (t.target is UnityEngine.Object && targetObject == null)
                {
                    // The target was destroyed: the tween goes quietly.
                    t.DoKill(false);
                    continue;
                }
                try
                {
                    if (t.Goto(t.elapsed + deltaTime) && t.active) t.Finish();
                }
                catch (Exception e)
                {
                    // As in DOTween's safe mode: a getter, setter or callback that throws (its target
                    // is gone) kills the tween, with a warning, instead of throwing again each frame.
                    t.DoKill(false);
                    Debug.LogWarning("DOTween: a tween was killed: " + e.GetType().Name + ": " + e.Message);
                }
            }
        }
    }

    internal class TweenRunner : MonoBehaviour
    {
        private void Update()
        {
            DOTween.Step(Time.deltaTime);
        }
    }
}
