// Stand-in for Unity's UnityEngine.Object (engine stand-in; not the real engine): names, "fake null", Destroy, Instantiate.
using System;

namespace UnityEngine
{
    public class Object
    {
        string m_Name = "";

        // destroyed objects compare equal to null, as in Unity
        internal bool m_Destroyed;

        public virtual string name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.m_Destroyed;
            bool bNull = (object)b == null || b.m_Destroyed;
            if (aNull || bNull)
            {
                return aNull && bNull;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return (object)o != null && !o.m_Destroyed;
        }

        public override bool Equals(object other)
        {
            Object o = other as Object;
            if (other != null && o == null)
            {
                return false;
            }
            return this == o;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        // immediate in the stand-in: OnDestroy, then the object leaves the scene
        public static void Destroy(Object obj)
        {
            if (obj == null)
            {
                return;
            }
            GameObject go = obj as GameObject;
            if (go != null)
            {
                go.DestroyNow();
                return;
            }
            Component c = obj as Component;
            if (c != null)
            {
                c.gameObject.RemoveComponent(c);
                return;
            }
            obj.m_Destroyed = true;
        }

        public static void DestroyObject(Object obj)
        {
            Destroy(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject;
            if (go == null && target is Component)
            {
                go = ((Component)target).gameObject;
            }
            if (go != null)
            {
                // A child marks its root here, where Unity logs a warning that DontDestroyOnLoad
                // only works on root objects and does not keep the child.
                go.transform.Root().gameObject.m_KeepOnLoad = true;
            }
        }

        public static Object Instantiate(Object original, Transform parent)
        {
            if (original == null)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            GameObject go = original as GameObject;
            if (go != null)
            {
                return go.Clone(parent);
            }
            // Unity can also clone a component, copying its whole GameObject, and other Objects
            // such as ScriptableObjects; here only a GameObject can be copied.
            throw new ArgumentException("Instantiate: " + original.GetType().Name + " cannot be instantiated in the stand-in.");
        }

        // first one on an object active in the scene
        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in PlayerLoop.objects.ToArray())
            {
                if (!go.activeInHierarchy)
                {
                    continue;
                }
                foreach (Component c in go.components)
                {
                    if (c is T)
                    {
                        return (T)(Object)c;
                    }
                }
            }
            return null;
        }
    }
}
