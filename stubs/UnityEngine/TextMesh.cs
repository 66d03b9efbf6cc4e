// Stand-in for Unity's UnityEngine.TextMesh (engine stand-in; not the real engine).
namespace UnityEngine
{
    public class TextMesh : Component
    {
        public string text = "";
    }
}
