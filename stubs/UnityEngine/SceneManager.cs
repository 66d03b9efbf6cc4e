// Stand-in for Unity's UnityEngine.SceneManagement.SceneManager and Scene (engine stand-in; not the real engine): scenes are builders the host registers.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        internal Scene(string name)
        {
            this.name = name;
        }

        public string name { get; }
    }

    public static class SceneManager
    {
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static string sActive = "";
        static string sPending;

        // stand-in: build() creates the scene's objects
        public static void Register(string name, Action build)
        {
            builders[name] = build;
        }

        // queued: the scene changes at the start of the next PlayerLoop.Step
        public static void LoadScene(string sceneName)
        {
            if (!builders.ContainsKey(sceneName))
            {
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded: it is not registered.");
                return;
            }
            sPending = sceneName;
        }

        public static Scene GetActiveScene()
        {
            return new Scene(sActive);
        }

        // every object not kept by DontDestroyOnLoad goes, then the scene's builder runs
        internal static void LoadPending()
        {
            if (sPending == null)
            {
                return;
            }
            string name = sPending;
            sPending = null;
            foreach (GameObject go in PlayerLoop.objects.ToArray())
            {
                if (go && go.transform.parent == null && !go.m_KeepOnLoad)
                {
                    go.DestroyNow();
                }
            }
            sActive = name;
            builders[name]();
        }

        internal static void Clear()
        {
            sActive = "";
            sPending = null;
        }
    }
}
