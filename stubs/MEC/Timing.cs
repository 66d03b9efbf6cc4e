// Small working replacement of More Effective Coroutines (MEC): IEnumerator<float> coroutines run in the stand-in player loop.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace MEC
{
    public struct CoroutineHandle
    {
        readonly int id;

        internal CoroutineHandle(int id)
        {
            this.id = id;
        }
    }

    public static class Timing
    {
        class Routine
        {
            public IEnumerator<float> e;
            public float fWaitUntil;
            public int iFrame;
            public bool bDead;
        }

        static List<Routine> routines = new List<Routine>();
        static int iNextId;

        static Timing()
        {
            PlayerLoop.Frame += OnFrame;
            PlayerLoop.Cleared += () => KillCoroutines();
        }

        public static float LocalTime
        {
            get { return Time.time; }
        }

        public static float WaitForSeconds(float waitTime)
        {
            return LocalTime + waitTime;
        }

        // The first step runs at once; each later one in PlayerLoop.Frame of a later frame, once LocalTime
        // reaches the yielded time.
        public static CoroutineHandle RunCoroutine(IEnumerator<float> coroutine)
        {
            Routine r = new Routine();
            r.e = coroutine;
            routines.Add(r);
            iNextId++;
            Step(r);
            return new CoroutineHandle(iNextId);
        }

        public static int KillCoroutines()
        {
            int count = routines.Count;
            foreach (Routine r in routines)
            {
                r.bDead = true;
            }
            routines.Clear();
            return count;
        }

        static void Step(Routine r)
        {
            r.iFrame = Time.frameCount;
            try
            {
                if (r.e.MoveNext())
                {
                    r.fWaitUntil = r.e.Current;
                    return;
                }
            }
            catch (Exception ex)
            {
                Debug.LogException(ex);
            }
            r.bDead = true;
            routines.Remove(r);
        }

        static void OnFrame()
        {
            Routine[] running = routines.ToArray();
            foreach (Routine r in running)
            {
                if (r.bDead == false && r.iFrame != Time.frameCount && LocalTime + 0.0001f >= r.fWaitUntil)
                {
                    Step(r);
                }
            }
        }
    }
}
