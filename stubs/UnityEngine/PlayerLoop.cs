// Stand-in for Unity's player loop (engine stand-in; not the real engine): frames on simulated time, Unity messages, coroutines, the scene's objects.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    // stand-in: the host and the tests drive the game with it (not a Unity API)
    public static class PlayerLoop
    {
        public const float FrameTime = 1f / 60f;

        // each Step after the coroutines (MEC, DOTween, Animator, 2D triggers)
        public static event Action Frame;

        // set by Application.Quit: the program has ended (the host stops reading commands)
        public static bool bQuit { get; internal set; }

        // raised by Reset: the other stand-ins drop their state
        public static event Action Cleared;

        // the scene's objects in creation order (prefab handles are not in it)
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();

        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

        // one frame
        public static void Step()
        {
            SceneManager.LoadPending();
            Time.Advance();

            // Start on behaviours not yet started, Update on those started in an earlier frame
            List<MonoBehaviour> list = Behaviours();
            foreach (MonoBehaviour b in list)
            {
                if (!b.m_Started && b.m_Awoken && b.isActiveAndEnabled)
                {
                    b.m_Started = true;
                    b.m_StartFrame = Time.frameCount;
                    object r = Message(b, "Start");
                    if (r is System.Collections.IEnumerator && b.isActiveAndEnabled)
                    {
                        b.StartCoroutine((System.Collections.IEnumerator)r);
                    }
                }
            }
            foreach (MonoBehaviour b in list)
            {
                if (b.m_Started && b.m_StartFrame < Time.frameCount && b.isActiveAndEnabled)
                {
                    Message(b, "Update");
                }
            }

            foreach (Coroutine co in coroutines.ToArray())
            {
                if (!co.done && co.Ready())
                {
                    co.MoveNext();
                }
            }

            if (Frame != null)
            {
                foreach (Action hook in Frame.GetInvocationList())
                {
                    try
                    {
                        hook();
                    }
                    catch (Exception e)
                    {
                        Debug.LogException(e);
                    }
                }
            }

            Input.EndFrame();
        }

        // ceil(seconds / FrameTime) frames
        public static void Run(float seconds)
        {
            int n = (int)Math.Ceiling(seconds / FrameTime - 1e-3);
            if (seconds > 0f && n < 1)
            {
                n = 1;
            }
            for (int i = 0; i < n; i++)
            {
                Step();
            }
        }

        // every object goes (OnDestroy called), time starts again; scene builders and prefab factories are kept
        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray())
            {
                if (go && go.transform.parent == null)
                {
                    go.DestroyNow();
                }
            }
            objects.Clear();
            coroutines.Clear();
            SceneManager.Clear();
            Resources.Clear();
            Time.Clear();
            Input.EndFrame();
            bQuit = false;
            if (Cleared != null)
            {
                foreach (Action hook in Cleared.GetInvocationList())
                {
                    try
                    {
                        hook();
                    }
                    catch (Exception e)
                    {
                        Debug.LogException(e);
                    }
                }
            }
        }

        // the scene's behaviours, objects in creation order, components in add order
        static List<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject go in objects)
            {
                foreach (Component c in go.components)
                {
                    MonoBehaviour b = c as MonoBehaviour;
                    if (b != null)
                    {
                        list.Add(b);
                    }
                }
            }
            return list;
        }

        // coroutines stop when their object is destroyed or inactive
        internal static void StopInactiveCoroutines()
        {
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (!co.owner || !co.owner.gameObject.activeInHierarchy)
                {
                    co.Stop();
                }
            }
        }

        // a Unity message: the method of that name (private too, base types too); an exception is logged, the loop goes on
        internal static object Message(MonoBehaviour b, string methodName)
        {
            return Message(b, methodName, null, false);
        }

        internal static object Message(MonoBehaviour b, string methodName, object arg, bool bArg)
        {
            MethodInfo m = bArg ? FindMethod(b.GetType(), methodName, arg, true) : null;
            object[] args = null;
            if (m != null)
            {
                args = new object[] { arg };
            }
            else
            {
                m = FindMethod(b.GetType(), methodName, null, false);
            }
            if (m == null)
            {
                return null;
            }
            try
            {
                return m.Invoke(b, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            return null;
        }

        // an instance method of that name with no parameter, or with one that takes arg
        internal static MethodInfo FindMethod(Type type, string methodName, object arg, bool bArg)
        {
            string key = type.FullName + "|" + methodName + "|" + (bArg ? (arg == null ? "null" : arg.GetType().FullName) : "-");
            MethodInfo found;
            if (methods.TryGetValue(key, out found))
            {
                return found;
            }
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != methodName || m.IsGenericMethodDefinition)
                    {
                        continue;
                    }
                    ParameterInfo[] ps = m.GetParameters();
                    if (!bArg && ps.Length == 0)
                    {
                        found = m;
                        break;
                    }
                    if (bArg && ps.Length == 1 && (arg == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(arg)))
                    {
                        found = m;
                        break;
                    }
                }
            }
            methods[key] = found;
            return found;
        }
    }
}
