// Stand-in for Unity's UnityEngine.UI.Text (engine stand-in; not the real engine).
namespace UnityEngine.UI
{
    public class Text : Graphic
    {
        public string text = "";
    }
}
