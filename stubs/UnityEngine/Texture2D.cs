// Stand-in for Unity's UnityEngine.Texture2D (engine stand-in; not the real engine): no pixels (the game keeps none).
namespace UnityEngine
{
    public class Texture2D
    {
    }
}
