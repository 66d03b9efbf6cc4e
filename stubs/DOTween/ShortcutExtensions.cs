// Small working replacement of DOTween (DG.Tweening): the Transform and Text shortcuts the game calls.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        /// <summary>
        /// Every shortcut here moves its value on a straight line in time, whereas DOTween applies
        /// its default OutQuad ease unless another ease is set.
        /// </summary>
        static float Lerp(float a, float b, float k)
        {
            return a + (b - a) * k;
        }

        static Vector3 Lerp(Vector3 a, Vector3 b, float k)
        {
            return new Vector3(Lerp(a.x, b.x, k), Lerp(a.y, b.y, k), Lerp(a.z, b.z, k));
        }

        public static Tween DOScale(this Transform target, float endValue, float duration)
        {
            return target.DOScale(new Vector3(endValue, endValue, endValue), duration);
        }

        public static Tween DOScale(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 from = Vector3.zero;
            return new Tween(target, duration,
                () => from = target.localScale,
                k => target.localScale = Lerp(from, endValue, k));
        }

        public static Tween DOScaleY(this Transform target, float endValue, float duration)
        {
            float from = 0f;
            return new Tween(target, duration,
                () => from = target.localScale.y,
                k =>
                {
                    Vector3 s = target.localScale;
                    target.localScale = new Vector3(s.x, Lerp(from, endValue, k), s.z);
                });
        }

        // The scale swings out by punch and back, vibrato times, dying away to where it started.
        public static Tween DOPunchScale(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1f)
        {
            Vector3 from = Vector3.zero;
            int swings = Math.Max(1, vibrato);
            // Elasticity is ignored here, whereas DOTween uses it to set how far each swing goes
            // back past the start.
            return new Tween(target, duration,
                () => from = target.localScale,
                k => target.localScale = from + punch * (MathF.Sin(MathF.PI * swings * k) * (1f - k)));
        }

        public static Tween DOMove(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 from = Vector3.zero;
            return new Tween(target, duration,
                () => from = target.position,
                k => target.position = Lerp(from, endValue, k));
        }

        public static Tween DOMoveX(this Transform target, float endValue, float duration)
        {
            float from = 0f;
            return new Tween(target, duration,
                () => from = target.position.x,
                k =>
                {
                    Vector3 p = target.position;
                    target.position = new Vector3(Lerp(from, endValue, k), p.y, p.z);
                });
        }

        public static Tween DOLocalMove(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 from = Vector3.zero;
            return new Tween(target, duration,
                () => from = target.localPosition,
                k => target.localPosition = Lerp(from, endValue, k));
        }

        public static Tween DOLocalMoveX(this Transform target, float endValue, float duration)
        {
            float from = 0f;
            return new Tween(target, duration,
                () => from = target.localPosition.x,
                k =>
                {
                    Vector3 p = target.localPosition;
                    target.localPosition = new Vector3(Lerp(from, endValue, k), p.y, p.z);
                });
        }

        public static Tween DOLocalMoveY(this Transform target, float endValue, float duration)
        {
            float from = 0f;
            return new Tween(target, duration,
                () => from = target.localPosition.y,
                k =>
                {
                    Vector3 p = target.localPosition;
                    target.localPosition = new Vector3(p.x, Lerp(from, endValue, k), p.z);
                });
        }

        // Straight to endValue, with numJumps arcs of height jumpPower on the way.
        static Vector3 Jump(Vector3 from, Vector3 endValue, float jumpPower, int numJumps, bool snapping, float k)
        {
            Vector3 p = Lerp(from, endValue, k);
            if (k < 1f)
            {
                p.y += jumpPower * MathF.Abs(MathF.Sin(MathF.PI * Math.Max(1, numJumps) * k));
            }
            if (snapping)
            {
                p = new Vector3(MathF.Round(p.x), MathF.Round(p.y), MathF.Round(p.z));
            }
            return p;
        }

        public static Tween DOJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration, bool snapping = false)
        {
            Vector3 from = Vector3.zero;
            // DOTween's DOJump returns a Sequence, but this one returns a plain Tween, so calls
            // that need a Sequence cannot be chained on the result.
            return new Tween(target, duration,
                () => from = target.position,
                k => target.position = Jump(from, endValue, jumpPower, numJumps, snapping, k));
        }

        public static Tween DOLocalJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration, bool snapping = false)
        {
            Vector3 from = Vector3.zero;
            return new Tween(target, duration,
                () => from = target.localPosition,
                k => target.localPosition = Jump(from, endValue, jumpPower, numJumps, snapping, k));
        }

        public static Tween DORotate(this Transform target, Vector3 endValue, float duration)
        {
            return target.DORotateQuaternion(Quaternion.Euler(endValue), duration);
        }

        public static Tween DORotateQuaternion(this Transform target, Quaternion endValue, float duration)
        {
            Quaternion from = Quaternion.identity;
            return new Tween(target, duration,
                () => from = target.rotation,
                k => target.rotation = k >= 1f ? endValue : Quaternion.Lerp(from, endValue, k));
        }

        public static Tween DOFade(this Text target, float endValue, float duration)
        {
            float from = 0f;
            return new Tween(target, duration,
                () => from = target.color.a,
                k =>
                {
                    Color c = target.color;
                    target.color = new Color(c.r, c.g, c.b, Lerp(from, endValue, k));
                });
        }
    }
}
