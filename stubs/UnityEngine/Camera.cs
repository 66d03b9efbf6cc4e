// Stand-in for Unity's UnityEngine.Camera (engine stand-in; not the real engine).
namespace UnityEngine
{
    public class Camera : Behaviour
    {
    }
}
