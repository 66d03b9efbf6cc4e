// Stand-in for Unity's UnityEngine.UI.ScrollRect and Scrollbar (engine stand-in; not the real engine).
namespace UnityEngine.UI
{
    public class ScrollRect : Behaviour
    {
        public Scrollbar verticalScrollbar = new Scrollbar();
    }

    public class Scrollbar
    {
        public float value;
    }
}
