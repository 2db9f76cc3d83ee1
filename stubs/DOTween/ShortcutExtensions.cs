// Stand-in for DOTween's ShortcutExtensions (DG.Tweening): tweens of a Transform's scale, position and rotation.
// Punch and shake are plain curves that die away and end where they started.
using System;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return Vector(target, () => target.localScale, x => target.localScale = x, endValue, duration, false,
                (a, b, p) => Vector3.LerpUnclamped(a, b, p));
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScaleX(this Transform target, float endValue, float duration)
        {
            return Vector(target, () => target.localScale, x => target.localScale = x, new Vector3(endValue, 0f, 0f), duration, false,
                (a, b, p) => { Vector3 v = target.localScale; v.x = a.x + (b.x - a.x) * p; return v; });
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return Vector(target, () => target.position, x => target.position = x, endValue, duration, snapping,
                (a, b, p) => Vector3.LerpUnclamped(a, b, p));
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return Vector(target, () => target.localPosition, x => target.localPosition = x, endValue, duration, snapping,
                (a, b, p) => Vector3.LerpUnclamped(a, b, p));
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return Vector(target, () => target.localPosition, x => target.localPosition = x, new Vector3(endValue, 0f, 0f), duration, snapping,
                (a, b, p) => { Vector3 v = target.localPosition; v.x = a.x + (b.x - a.x) * p; return v; });
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return Vector(target, () => target.localPosition, x => target.localPosition = x, new Vector3(0f, endValue, 0f), duration, snapping,
                (a, b, p) => { Vector3 v = target.localPosition; v.y = a.y + (b.y - a.y) * p; return v; });
        }

        // LocalAxisAdd turns the transform by endValue (Euler degrees) about its own axes, from where it stands.
        public static TweenerCore<Quaternion, Vector3, QuaternionOptions> DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode)
        {
            Quaternion start = Quaternion.identity;
            // The mode argument is never read. This stub's RotateMode has only LocalAxisAdd, while
            // DOTween's RotateMode also has Fast, FastBeyond360 and WorldAxisAdd.
            TweenerCore<Quaternion, Vector3, QuaternionOptions> t = new TweenerCore<Quaternion, Vector3, QuaternionOptions>(
                () => target.localRotation, x => target.localRotation = x, endValue, duration,
                () => { start = target.localRotation; return Vector3.zero; },
                null,
                (a, b, p) => start * Quaternion.Euler(b * p));
            t.target = target;
            return t;
        }

        // Swings the local position by punch and back, vibrato times, dying away to the start.
        public static Tweener DOPunchPosition(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1f, bool snapping = false)
        {
            return Vector(target, () => target.localPosition, x => target.localPosition = x, punch, duration, snapping,
                (a, b, p) =>
                {
                    float swing = (float)Math.Sin(p * Math.PI * Math.Max(vibrato, 1));
                    if (swing < 0f) swing *= elasticity;
                    return a + b * (swing * (1f - p));
                });
        }

        // Moves the local position about the start by up to strength, vibrato times, dying away to the start.
        public static Tweener DOShakePosition(this Transform target, float duration, float strength = 1f, int vibrato = 10, float randomness = 90f, bool snapping = false)
        {
            // Unlike DOTween, whose shake picks random directions, this stub draws no random
            // numbers. Randomness only shifts the starting angle, so every shake with the same
            // arguments follows the same path.
            return Vector(target, () => target.localPosition, x => target.localPosition = x, Vector3.zero, duration, snapping,
                (a, b, p) =>
                {
                    double angle = p * Math.PI * 2 * Math.Max(vibrato, 1) + randomness * Math.PI / 180;
                    float r = strength * (1f - p);
                    return a + new Vector3((float)Math.Cos(angle) * r, (float)Math.Sin(angle * 1.3) * r, 0f);
                });
        }

        private static TweenerCore<Vector3, Vector3, VectorOptions> Vector(Transform target, DOGetter<Vector3> getter, DOSetter<Vector3> setter,
            Vector3 endValue, float duration, bool snapping, Func<Vector3, Vector3, float, Vector3> value)
        {
            TweenerCore<Vector3, Vector3, VectorOptions> t = new TweenerCore<Vector3, Vector3, VectorOptions>(
                getter, setter, endValue, duration, () => getter(), (a, b) => a + b,
                snapping ? (a, b, p) => Snap(value(a, b, p)) : value);
            t.target = target;
            return t;
        }

        private static Vector3 Snap(Vector3 v)
        {
            return new Vector3((float)Math.Round(v.x), (float)Math.Round(v.y), (float)Math.Round(v.z));
        }
    }
}
