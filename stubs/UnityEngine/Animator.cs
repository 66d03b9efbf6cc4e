// Stand-in for Unity's UnityEngine.Animator (engine stand-in; not the real engine).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        class Clip
        {
            public float length;
            public bool loop;
            public AnimationEvent[] events;
        }

        // stand-in: clips by state name (registered once by the host, kept across PlayerLoop.Reset)
        static readonly Dictionary<string, Clip> clips = new Dictionary<string, Clip>();
        static readonly List<Animator> animators = new List<Animator>();

        public float speed = 1f;

        string sState;
        double fTime;
        bool bPlaying;
        bool bFresh;
        int iPlayCount;

        static Animator()
        {
            PlayerLoop.Frame += AdvanceAll;
            PlayerLoop.Cleared += animators.Clear;
        }

        public Animator()
        {
            animators.Add(this);
        }

        // stand-in: the state now playing (null before the first Play)
        public string CurrentState { get { return sState; } }

        // stand-in: a clip for a state name (length in seconds; events sent at their times)
        public static void RegisterClip(string state, float length, bool loop, params AnimationEvent[] events)
        {
            List<AnimationEvent> sorted = new List<AnimationEvent>(events ?? new AnimationEvent[0]);
            sorted.Sort((a, b) => a.time.CompareTo(b.time));
            clips[state] = new Clip { length = length, loop = loop, events = sorted.ToArray() };
        }

        public void Play(string state)
        {
            Play(state, -1, 0f);
        }

        public void Play(string state, int layer, float normalizedTime)
        {
            Clip clip;
            sState = state;
            // The layer argument is ignored, unlike Unity; a state with no registered clip starts
            // at time 0 and never advances, where Unity logs that the state could not be found.
            fTime = clips.TryGetValue(state, out clip) ? normalizedTime * clip.length : 0.0;
            bPlaying = true;
            bFresh = true;
            iPlayCount++;
        }

        static void AdvanceAll()
        {
            animators.RemoveAll(a => a == null);
            foreach (Animator a in animators.ToArray())
            {
                if (a.Live())
                {
                    a.Advance(Time.deltaTime * a.speed);
                }
            }
        }

        bool Live()
        {
            return this != null && gameObject != null && enabled && gameObject.activeInHierarchy;
        }

        void Advance(float dt)
        {
            Clip clip;
            if (!bPlaying || dt <= 0f || sState == null || !clips.TryGetValue(sState, out clip))
            {
                return;
            }
            int iPlay = iPlayCount;
            double t = fTime + dt;
            while (true)
            {
                double fEnd = t < clip.length ? t : clip.length;
                foreach (AnimationEvent e in clip.events)
                {
                    if ((e.time > fTime || (bFresh && e.time == fTime)) && e.time <= fEnd)
                    {
                        // Only the function name is sent and the event's parameter is dropped,
                        // unlike Unity, which passes it to a receiver method that takes one.
                        gameObject.SendMessage(e.functionName);
                        // the event played another state, stopped the animator or destroyed the object
                        if (!Live() || iPlay != iPlayCount)
                        {
                            return;
                        }
                    }
                }
                bFresh = false;
                if (t < clip.length)
                {
                    fTime = t;
                    return;
                }
                if (!clip.loop || clip.length <= 0f)
                {
                    fTime = clip.length;
                    bPlaying = false;
                    return;
                }
                t -= clip.length;
                fTime = 0.0;
                bFresh = true;
            }
        }
    }
}
