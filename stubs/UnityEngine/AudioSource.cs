// Stand-in for Unity's UnityEngine.AudioSource and AudioClip (engine stand-in; not the real engine): no audio device,
// so what is played is printed: the source's object name and the clip's name, one line each.
namespace UnityEngine
{
    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        bool bPlaying;

        public AudioClip clip { get; set; }

        public bool loop { get; set; }

        public void Play()
        {
            bPlaying = true;
            Debug.Log(name + " " + clip.name);
        }

        public void Stop()
        {
            if (bPlaying)
            {
                bPlaying = false;
                Debug.Log(name + " stopped");
            }
        }

        public void PlayOneShot(AudioClip oneShot)
        {
            Debug.Log(name + " " + oneShot.name);
        }
    }
}
