// Stand-in for Unity's UnityEngine.Canvas (engine stand-in; not the real engine): nothing is drawn.
namespace UnityEngine
{
    public class Canvas : Behaviour
    {
        /// <summary>
        /// This stub does nothing; Unity rebuilds the layout of every canvas.
        /// </summary>
        public static void ForceUpdateCanvases()
        {
        }
    }
}
