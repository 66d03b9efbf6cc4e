// Stand-in for Unity's UnityEngine.Screen (engine stand-in; not the real engine): a 720 x 1280 portrait screen.
namespace UnityEngine
{
    public static class Screen
    {
        // stand-in: settable
        public static int width { get; set; } = 720;
        public static int height { get; set; } = 1280;
    }
}
