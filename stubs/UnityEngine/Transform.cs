// Stand-in for Unity's UnityEngine.Transform and RectTransform (engine stand-in; not the real engine): world position = parent position + localPosition.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();

        Transform m_Parent;

        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;

        public Transform parent
        {
            get { return m_Parent; }
            set { SetParent(value, true); }
        }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == m_Parent)
            {
                return;
            }
            bool bWas = gameObject.activeInHierarchy;
            Vector3 world = position;
            if (m_Parent != null)
            {
                m_Parent.children.Remove(this);
            }
            m_Parent = p;
            if (p != null)
            {
                p.children.Add(this);
            }
            // Only the world position is kept here, while Unity with worldPositionStays also keeps
            // world rotation and scale.
            if (worldPositionStays)
            {
                position = world;
            }
            gameObject.HierarchyChanged(bWas);
        }

        internal Transform Root()
        {
            Transform t = this;
            while (t.m_Parent != null)
            {
                t = t.m_Parent;
            }
            return t;
        }

        // a RectTransform takes this transform's place (AddComponent<RectTransform>)
        internal void ReplaceWith(Transform t)
        {
            t.CopyLocal(this);
            t.m_Parent = m_Parent;
            if (m_Parent != null)
            {
                m_Parent.children[m_Parent.children.IndexOf(this)] = t;
            }
            foreach (Transform child in children)
            {
                child.m_Parent = t;
                t.children.Add(child);
            }
            children.Clear();
            m_Parent = null;
            m_Destroyed = true;
        }

        internal void CopyLocal(Transform t)
        {
            localPosition = t.localPosition;
            localRotation = t.localRotation;
            localScale = t.localScale;
        }

        public IEnumerator GetEnumerator()
        {
            return children.ToArray().GetEnumerator();
        }

        public Vector3 position
        {
            // This stub adds the parent's position to localPosition and ignores the parent's
            // rotation and scale, unlike Unity, which applies the parent's whole transform.
            get { return m_Parent == null ? localPosition : m_Parent.position + localPosition; }
            set { localPosition = m_Parent == null ? value : value - m_Parent.position; }
        }

        // the stand-in applies no parent rotation: world rotation = local rotation
        public Quaternion rotation
        {
            get { return localRotation; }
            set { localRotation = value; }
        }

        public Vector3 localEulerAngles
        {
            get { return localRotation.eulerAngles; }
            set { localRotation = Quaternion.Euler(value); }
        }

        public Vector3 lossyScale
        {
            get
            {
                if (m_Parent == null)
                {
                    return localScale;
                }
                Vector3 p = m_Parent.lossyScale;
                return new Vector3(p.x * localScale.x, p.y * localScale.y, p.z * localScale.z);
            }
        }

        // adds Euler angles
        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            // This stub adds Euler angles, while Unity's Rotate composes the rotation as a
            // quaternion in local space.
            localEulerAngles = localEulerAngles + new Vector3(xAngle, yAngle, zAngle);
        }
    }

    public class RectTransform : Transform
    {
    }
}
