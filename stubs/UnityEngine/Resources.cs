// Stand-in for Unity's UnityEngine.Resources (engine stand-in; not the real engine): prefabs are factories the host registers; sound files are blank clips.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, Func<GameObject>> builds = new Dictionary<string, Func<GameObject>>();
        static readonly Dictionary<string, GameObject> handles = new Dictionary<string, GameObject>();

        // stand-in: build() returns a fresh GameObject built INACTIVE; Instantiate of the loaded prefab calls it
        public static void Register(string path, Func<GameObject> build)
        {
            builds[path] = build;
        }

        // a prefab handle (not in the scene) named after the last path segment; no factory: a blank placeholder
        public static Object Load(string path)
        {
            GameObject handle;
            if (!handles.TryGetValue(path, out handle))
            {
                if (!builds.ContainsKey(path))
                {
                    Debug.Log("Resources.Load: no prefab for " + path + " (blank placeholder)");
                }
                handle = GameObject.PrefabHandle(path.Substring(path.LastIndexOf('/') + 1), path);
                handles[path] = handle;
            }
            return handle;
        }

        // no sound files: a blank clip named after the file
        public static T Load<T>(string path) where T : Object
        {
            if (typeof(T) == typeof(AudioClip))
            {
                return new AudioClip { name = path.Substring(path.LastIndexOf('/') + 1) } as T;
            }
            return Load(path) as T;
        }

        internal static Func<GameObject> Build(string path)
        {
            Func<GameObject> build;
            return builds.TryGetValue(path, out build) ? build : null;
        }

        // PlayerLoop.Reset: factories are kept, handles (and the placeholder log) start again
        internal static void Clear()
        {
            handles.Clear();
        }
    }
}
