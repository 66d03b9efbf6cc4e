// Stand-in for Unity's UnityEngine.Time (engine stand-in; not the real engine): simulated time, PlayerLoop.FrameTime per frame.
namespace UnityEngine
{
    public static class Time
    {
        internal static double m_Time;
        internal static double m_Unscaled;

        public static float timeScale { get; set; } = 1f;

        public static float deltaTime
        {
            get { return PlayerLoop.FrameTime * timeScale; }
        }

        public static float time
        {
            get { return (float)m_Time; }
        }

        public static float unscaledTime
        {
            get { return (float)m_Unscaled; }
        }

        public static int frameCount { get; private set; }

        internal static void Advance()
        {
            frameCount++;
            m_Time += deltaTime;
            m_Unscaled += PlayerLoop.FrameTime;
        }

        internal static void Clear()
        {
            frameCount = 0;
            m_Time = 0;
            m_Unscaled = 0;
            timeScale = 1f;
        }
    }
}
