// Stand-in for Unity's UnityEngine.UI.Image (engine stand-in; not the real engine).
namespace UnityEngine.UI
{
    public class Image : Graphic
    {
        float fFill = 1f;

        public float fillAmount
        {
            get { return fFill; }
            set { fFill = Mathf.Clamp01(value); }
        }
    }
}
