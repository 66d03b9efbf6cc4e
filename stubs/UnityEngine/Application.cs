// Stand-in for Unity's UnityEngine.Application and SystemLanguage (engine stand-in; not the real engine).
using System.IO;

namespace UnityEngine
{
    public enum SystemLanguage
    {
        English, Korean, Russian
    }

    public static class Application
    {
        public static SystemLanguage systemLanguage { get; } = SystemLanguage.English;
        public static string persistentDataPath { get; set; } = Directory.GetCurrentDirectory();

        // the program ends: OnApplicationQuit on every active behaviour, once (the game's quit button, or the host at the end of its input)
        public static void Quit()
        {
            if (PlayerLoop.bQuit)
            {
                return;
            }
            PlayerLoop.bQuit = true;
            foreach (GameObject go in PlayerLoop.objects.ToArray())
            {
                go.SendMessage("OnApplicationQuit");
            }
        }

        // no browser: the address is logged
        public static void OpenURL(string url)
        {
            Debug.Log("OpenURL: " + url);
        }
    }
}
