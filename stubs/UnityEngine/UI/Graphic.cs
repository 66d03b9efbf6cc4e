// Stand-in for Unity's UnityEngine.UI.Graphic (engine stand-in; not the real engine).
namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }
}
