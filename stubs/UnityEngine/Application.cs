// Stand-in for Unity's UnityEngine.Application and SystemLanguage (engine stand-in; not the real engine).
using System.IO;

namespace UnityEngine
{
    public enum SystemLanguage
    {
        Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English,
        Estonian, Faroese, Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic, Indonesian, Italian,
        Japanese, Korean, Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian,
        Slovak, Slovenian, Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, ChineseSimplified,
        ChineseTraditional, Unknown
    }

    public static class Application
    {
        // stand-in: settable
        public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
        public static string persistentDataPath { get; set; } = Directory.GetCurrentDirectory();

        // the program ends: OnApplicationQuit on every active behaviour (the host calls it at the end of its input)
        public static void Quit()
        {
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
