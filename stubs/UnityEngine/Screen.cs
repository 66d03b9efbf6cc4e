// Stand-in for Unity's UnityEngine.Screen (engine stand-in; not the real engine): a 720 x 1280 portrait screen.
namespace UnityEngine
{
    public static class Screen
    {
        public static int width { get; } = 720;
        public static int height { get; } = 1280;
    }
}
