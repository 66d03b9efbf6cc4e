// Stand-in for Unity's UnityEngine.MonoBehaviour and its coroutines (engine stand-in; not the real engine).
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool m_Awoken;
        internal bool m_Started;
        internal int m_StartFrame;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Begin(routine, null);
        }

        // the IEnumerator method of that name (private too) with no parameters
        public Coroutine StartCoroutine(string methodName)
        {
            MethodInfo m = PlayerLoop.FindMethod(GetType(), methodName, null, false);
            if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            return Begin((IEnumerator)m.Invoke(this, null), methodName);
        }

        Coroutine Begin(IEnumerator routine, string methodName)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine(this, methodName, routine);
            PlayerLoop.coroutines.Add(co);
            co.MoveNext();
            return co;
        }

        // stops those started by that name
        public void StopCoroutine(string methodName)
        {
            foreach (Coroutine co in PlayerLoop.coroutines.ToArray())
            {
                if (co.owner == this && co.methodName == methodName)
                {
                    co.Stop();
                }
            }
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine co in PlayerLoop.coroutines.ToArray())
            {
                if (co.owner == this)
                {
                    co.Stop();
                }
            }
        }
    }
}
