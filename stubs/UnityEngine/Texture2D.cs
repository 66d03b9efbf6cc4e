// Stand-in for Unity's UnityEngine.Texture2D (engine stand-in; not the real engine): a size only, no pixels.
namespace UnityEngine
{
    public class Texture2D
    {
        public int width;
        public int height;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }
}
