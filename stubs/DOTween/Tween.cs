// Small working replacement of DOTween (DG.Tweening): tweens and sequences advanced by the stand-in player loop.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public static class DOTween
    {
        /// <summary>
        /// The body is empty here and nothing is returned, whereas DOTween's Init sets up the
        /// engine and returns an object for further settings.
        /// </summary>
        public static void Init()
        {
        }

        public static Sequence Sequence()
        {
            Sequence s = new Sequence();
            TweenRunner.Add(s);
            return s;
        }
    }

    // One value moved from its start (read when the tween starts) to its end over its duration, linear.
    public class Tween
    {
        internal TweenCallback onComplete;
        internal UnityEngine.Object target;
        internal float fDuration;
        internal float fElapsed;
        internal bool bStarted;
        internal Action begin;
        internal Action<float> apply;

        internal Tween()
        {
        }

        internal Tween(UnityEngine.Object target, float duration, Action begin, Action<float> apply)
        {
            this.target = target;
            fDuration = duration;
            this.begin = begin;
            this.apply = apply;
            TweenRunner.Add(this);
        }

        internal virtual bool TargetGone()
        {
            return target == null;
        }

        // Moves on by dt; returns the time left over once the tween has ended, or -1 while it runs.
        internal virtual float Advance(float dt)
        {
            if (bStarted == false)
            {
                bStarted = true;
                begin();
            }
            fElapsed += dt;
            if (fElapsed >= fDuration - 0.00001f)
            {
                apply(1f);
                return Math.Max(0f, fElapsed - fDuration);
            }
            apply(fElapsed / fDuration);
            return -1f;
        }
    }

    // Runs its tweens one after another, then its own OnComplete.
    public class Sequence : Tween
    {
        List<Tween> tweens = new List<Tween>();
        int iCur;

        internal Sequence()
        {
        }

        public Sequence Append(Tween t)
        {
            TweenRunner.Remove(t);
            tweens.Add(t);
            return this;
        }

        internal override bool TargetGone()
        {
            for (int i = iCur; i < tweens.Count; i++)
            {
                if (tweens[i].TargetGone())
                {
                    return true;
                }
            }
            return false;
        }

        internal override float Advance(float dt)
        {
            while (iCur < tweens.Count)
            {
                float left = tweens[iCur].Advance(dt);
                if (left < 0f)
                {
                    return -1f;
                }
                Tween done = tweens[iCur];
                iCur++;
                if (done.onComplete != null)
                {
                    done.onComplete();
                }
                dt = left;
            }
            return dt;
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }

        // The stand-in loop never scales time, so an independent update changes nothing here.
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween
        {
            return t;
        }
    }

    // Advances the running tweens in PlayerLoop.Frame; PlayerLoop.Cleared drops them all.
    static class TweenRunner
    {
        static List<Tween> tweens = new List<Tween>();

        static TweenRunner()
        {
            PlayerLoop.Frame += OnFrame;
            PlayerLoop.Cleared += OnCleared;
        }

        internal static void Add(Tween t)
        {
            tweens.Add(t);
        }

        internal static void Remove(Tween t)
        {
            tweens.Remove(t);
        }

        static void OnCleared()
        {
            tweens.Clear();
        }

        static void OnFrame()
        {
            Tween[] running = tweens.ToArray();
            foreach (Tween t in running)
            {
                if (tweens.Contains(t) == false)
                {
                    continue;
                }
                try
                {
                    if (t.TargetGone())
                    {
                        tweens.Remove(t);
                        continue;
                    }
                    if (t.Advance(Time.deltaTime) >= 0f)
                    {
                        tweens.Remove(t);
                        if (t.onComplete != null)
                        {
                            t.onComplete();
                        }
                    }
                }
                catch (Exception e)
                {
                    tweens.Remove(t);
                    Debug.LogException(e);
                }
            }
        }
    }
}
