// Stand-in for Unity's UnityEngine.Time (engine stand-in; not the real engine): simulated time, PlayerLoop.FrameTime per frame.
namespace UnityEngine
{
    public static class Time
    {
        internal static double m_Time;

        public static float deltaTime
        {
            // Fixed at one frame time here, unlike Unity, which measures each frame's duration.
            get { return PlayerLoop.FrameTime; }
        }

        public static float time
        {
            get { return (float)m_Time; }
        }

        public static float unscaledTime
        {
            get { return (float)m_Time; }
        }

        public static int frameCount { get; private set; }

        internal static void Advance()
        {
            frameCount++;
            m_Time += PlayerLoop.FrameTime;
        }

        internal static void Clear()
        {
            frameCount = 0;
            m_Time = 0;
        }
    }
}
