// Stand-in for Unity's UnityEngine.AnimationEvent (engine stand-in; not the real engine).
namespace UnityEngine
{
    public class AnimationEvent
    {
        public float time;
        public string functionName;

        // stand-in: an event of a clip given to Animator.RegisterClip
        public AnimationEvent(float time, string functionName)
        {
            this.time = time;
            this.functionName = functionName;
        }
    }
}
