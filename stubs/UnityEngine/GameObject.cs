// Stand-in for Unity's UnityEngine.GameObject (engine stand-in; not the real engine): components, activation, Find, SendMessage.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool m_KeepOnLoad;

        // a prefab handle from Resources.Load: not in the scene, built afresh by Instantiate
        internal string m_PrefabPath;

        Transform m_Transform;
        bool m_ActiveSelf = true;
        string m_Tag = "Untagged";

        public GameObject(string name) : this(name, new Type[0])
        {
        }

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            bool bRect = Array.IndexOf(components, typeof(RectTransform)) >= 0;
            SetTransform(bRect ? new RectTransform() : new Transform());
            PlayerLoop.objects.Add(this);
            foreach (Type t in components)
            {
                if (t != typeof(RectTransform) && t != typeof(Transform))
                {
                    AddComponent(t);
                }
            }
        }

        // stand-in: a prefab handle, kept out of the scene
        internal static GameObject PrefabHandle(string name, string path)
        {
            GameObject go = new GameObject(name);
            PlayerLoop.objects.Remove(go);
            go.m_ActiveSelf = false;
            go.m_PrefabPath = path;
            return go;
        }

        public Transform transform
        {
            get { return m_Transform; }
        }

        public string tag
        {
            get { return m_Tag; }
            // Any string is accepted here, unlike Unity, which throws when the tag is not defined
            // in the project.
            set { m_Tag = value; }
        }

        public bool activeSelf
        {
            get { return m_ActiveSelf; }
        }

        public bool activeInHierarchy
        {
            get
            {
                if (m_Destroyed || !m_ActiveSelf || m_PrefabPath != null)
                {
                    return false;
                }
                Transform p = m_Transform.parent;
                return p == null || p.gameObject.activeInHierarchy;
            }
        }

        // Unity's obsolete alias: reads activeInHierarchy, writes SetActive
        public bool active
        {
            // This stub has only a getter; Unity's obsolete property can also be set.
            get { return activeInHierarchy; }
        }

        public void SetActive(bool value)
        {
            // A destroyed object ignores the call here, where Unity throws a
            // MissingReferenceException.
            if (m_Destroyed || m_ActiveSelf == value)
            {
                return;
            }
            bool bWas = activeInHierarchy;
            m_ActiveSelf = value;
            HierarchyChanged(bWas);
        }

        // after activeSelf or the parent changed: Awake on what became active, coroutines stop on what became inactive
        internal void HierarchyChanged(bool bWas)
        {
            bool bNow = activeInHierarchy;
            if (!bWas && bNow)
            {
                AwakeAll();
            }
            else if (bWas && !bNow)
            {
                PlayerLoop.StopInactiveCoroutines();
            }
        }

        // Awake on this object's behaviours, then on its active descendants (parents first, in add order)
        void AwakeAll()
        {
            if (!activeInHierarchy)
            {
                return;
            }
            foreach (Component c in components.ToArray())
            {
                MonoBehaviour b = c as MonoBehaviour;
                if (b != null && !b.m_Awoken && activeInHierarchy)
                {
                    b.m_Awoken = true;
                    PlayerLoop.Message(b, "Awake");
                }
            }
            foreach (Transform child in m_Transform.children.ToArray())
            {
                child.gameObject.AwakeAll();
            }
        }

        void SetTransform(Transform t)
        {
            t.m_GameObject = this;
            if (m_Transform == null)
            {
                components.Insert(0, t);
            }
            else
            {
                components[components.IndexOf(m_Transform)] = t;
                m_Transform.ReplaceWith(t);
            }
            m_Transform = t;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            if (typeof(Transform).IsAssignableFrom(componentType))
            {
                // a RectTransform replaces the plain transform, as in Unity
                if (componentType == typeof(RectTransform) && !(m_Transform is RectTransform))
                {
                    SetTransform(new RectTransform());
                }
                return m_Transform;
            }
            Component c = (Component)Activator.CreateInstance(componentType);
            c.m_GameObject = this;
            components.Add(c);
            MonoBehaviour b = c as MonoBehaviour;
            if (b != null && activeInHierarchy)
            {
                b.m_Awoken = true;
                PlayerLoop.Message(b, "Awake");
            }
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T)
                {
                    return (T)(object)c;
                }
            }
            return default(T);
        }

        public T GetComponentInChildren<T>()
        {
            return GetComponentInChildren<T>(false);
        }

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            List<T> found = new List<T>();
            Collect(found, includeInactive, true);
            return found.Count > 0 ? found[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            List<T> found = new List<T>();
            Collect(found, includeInactive, false);
            return found.ToArray();
        }

        // self, then children depth-first
        bool Collect<T>(List<T> found, bool includeInactive, bool firstOnly)
        {
            if (!includeInactive && !activeInHierarchy)
            {
                return false;
            }
            foreach (Component c in components)
            {
                if (c is T)
                {
                    found.Add((T)(object)c);
                    if (firstOnly)
                    {
                        return true;
                    }
                }
            }
            foreach (Transform child in m_Transform.children)
            {
                if (child.gameObject.Collect(found, includeInactive, firstOnly))
                {
                    return true;
                }
            }
            return false;
        }

        // first active object with that name, depth-first from the scene roots (in creation order)
        public static GameObject Find(string name)
        {
            foreach (GameObject go in PlayerLoop.objects.ToArray())
            {
                if (go.m_Transform.parent == null)
                {
                    GameObject hit = go.FindActive(name);
                    if (hit != null)
                    {
                        return hit;
                    }
                }
            }
            return null;
        }

        GameObject FindActive(string name)
        {
            if (!activeInHierarchy)
            {
                return null;
            }
            // Only an exact name matches here, unlike Unity, where a name containing '/' is read
            // as a path through the hierarchy.
            if (this.name == name)
            {
                return this;
            }
            foreach (Transform child in m_Transform.children)
            {
                GameObject hit = child.gameObject.FindActive(name);
                if (hit != null)
                {
                    return hit;
                }
            }
            return null;
        }

        // calls the method of that name (public or private) on every behaviour of an active object
        public void SendMessage(string methodName)
        {
            Send(methodName, null, false);
        }

        public void SendMessage(string methodName, object value)
        {
            Send(methodName, value, true);
        }

        void Send(string methodName, object value, bool bArg)
        {
            if (!activeInHierarchy)
            {
                return;
            }
            foreach (Component c in components.ToArray())
            {
                MonoBehaviour b = c as MonoBehaviour;
                if (b != null && b)
                {
                    PlayerLoop.Message(b, methodName, value, bArg);
                }
            }
        }

        // Destroy of a component: OnDestroy (if it got Awake), then it leaves its object
        internal void RemoveComponent(Component c)
        {
            if (c is Transform)
            {
                Debug.LogError("Destroying the transform component is not allowed.");
                return;
            }
            MonoBehaviour b = c as MonoBehaviour;
            if (b != null && b.m_Awoken)
            {
                b.m_Awoken = false;
                PlayerLoop.Message(b, "OnDestroy");
            }
            components.Remove(c);
            c.m_Destroyed = true;
            PlayerLoop.StopInactiveCoroutines();
        }

        // Destroy of the object: OnDestroy on it and its children, then they leave the scene
        internal void DestroyNow()
        {
            if (m_Destroyed)
            {
                return;
            }
            List<GameObject> tree = new List<GameObject>();
            Tree(tree);
            foreach (GameObject go in tree)
            {
                foreach (Component c in go.components.ToArray())
                {
                    MonoBehaviour b = c as MonoBehaviour;
                    if (b != null && b.m_Awoken && !b.m_Destroyed)
                    {
                        b.m_Awoken = false;
                        PlayerLoop.Message(b, "OnDestroy");
                    }
                }
            }
            if (m_Transform.parent != null)
            {
                m_Transform.parent.children.Remove(m_Transform);
            }
            foreach (GameObject go in tree)
            {
                go.m_Destroyed = true;
                foreach (Component c in go.components)
                {
                    c.m_Destroyed = true;
                }
                PlayerLoop.objects.Remove(go);
            }
            PlayerLoop.StopInactiveCoroutines();
        }

        void Tree(List<GameObject> tree)
        {
            tree.Add(this);
            foreach (Transform child in m_Transform.children)
            {
                child.gameObject.Tree(tree);
            }
        }

        // Instantiate: a prefab handle builds afresh
        internal GameObject Clone(Transform parent)
        {
            Func<GameObject> build = Resources.Build(m_PrefabPath);
            // An object that is not a prefab handle yields a new, empty object with the same bare
            // name, and every clone is activated, unlike Unity, which copies all components and
            // the original's active state and adds "(Clone)" to the name.
            GameObject go = build != null ? build() : new GameObject(name);
            if (parent != null)
            {
                go.m_Transform.SetParent(parent, false);
            }
            go.SetActive(true);
            return go;
        }
    }
}
