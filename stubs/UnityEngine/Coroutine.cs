// Stand-in for Unity's UnityEngine.Coroutine, YieldInstruction, WaitForSeconds and WaitForSecondsRealtime (engine stand-in; not the real engine).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float m_Seconds;

        public WaitForSeconds(float seconds)
        {
            m_Seconds = seconds;
        }
    }

    /// <summary>
    /// Derives from YieldInstruction here, unlike Unity, where WaitForSecondsRealtime is a
    /// CustomYieldInstruction that a coroutine polls as an IEnumerator.
    /// </summary>
    public sealed class WaitForSecondsRealtime : YieldInstruction
    {
        internal float m_Seconds;

        public WaitForSecondsRealtime(float time)
        {
            m_Seconds = time;
        }
    }

    // a running Unity coroutine: resumed by PlayerLoop.Step after Update
    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly string methodName;
        internal bool done;

        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        double resumeAt;
        Coroutine waitFor;
        int lastFrame;

        internal Coroutine(MonoBehaviour owner, string methodName, IEnumerator routine)
        {
            this.owner = owner;
            this.methodName = methodName;
            stack.Push(routine);
        }

        internal void Stop()
        {
            done = true;
            PlayerLoop.coroutines.Remove(this);
        }

        // not twice in one frame; then by what it yielded last
        internal bool Ready()
        {
            if (lastFrame == Time.frameCount)
            {
                return false;
            }
            if (waitFor != null)
            {
                return waitFor.done;
            }
            return Time.m_Time + 1e-5 >= resumeAt;
        }

        // runs to its next yield; a nested IEnumerator runs to its end first
        internal void MoveNext()
        {
            lastFrame = Time.frameCount;
            waitFor = null;
            resumeAt = 0;
            while (!done)
            {
                IEnumerator top = stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    Stop();
                    return;
                }
                if (done)
                {
                    return;
                }
                if (!more)
                {
                    stack.Pop();
                    if (stack.Count == 0)
                    {
                        Stop();
                    }
                    continue;
                }
                object y = top.Current;
                if (y is WaitForSeconds)
                {
                    resumeAt = Time.m_Time + ((WaitForSeconds)y).m_Seconds;
                }
                else if (y is WaitForSecondsRealtime)
                {
                    // the stand-in's time is never scaled
                    resumeAt = Time.m_Time + ((WaitForSecondsRealtime)y).m_Seconds;
                }
                else if (y is Coroutine)
                {
                    waitFor = (Coroutine)y;
                }
                else if (y is IEnumerator)
                {
                    stack.Push((IEnumerator)y);
                    continue;
                }
                return;
            }
        }
    }
}
