// Stand-in for Unity's UnityEngine.Collider2D and its 2D trigger check (engine stand-in; not the real engine).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        static readonly List<Collider2D> colliders = new List<Collider2D>();
        static HashSet<(Collider2D, Collider2D)> overlaps = new HashSet<(Collider2D, Collider2D)>();

        static Collider2D()
        {
            PlayerLoop.Frame += CheckTriggers;
            PlayerLoop.Cleared += ClearAll;
        }

        public Collider2D()
        {
            colliders.Add(this);
        }

        static void ClearAll()
        {
            colliders.Clear();
            overlaps.Clear();
        }

        // world box: centre and half extents; false when the collider takes no part
        internal virtual bool GetBox(out Vector2 centre, out Vector2 half)
        {
            centre = Vector2.zero;
            half = Vector2.zero;
            return false;
        }

        bool Live()
        {
            return this != null && gameObject != null && enabled && gameObject.activeInHierarchy;
        }

        // each frame: a pair that begins to overlap sends OnTriggerEnter2D(other) to both objects
        static void CheckTriggers()
        {
            colliders.RemoveAll(c => c == null);
            List<Collider2D> live = colliders.FindAll(c => c.Live());
            HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
            List<(Collider2D, Collider2D)> entered = new List<(Collider2D, Collider2D)>();
            for (int i = 0; i < live.Count; i++)
            {
                Vector2 ca;
                Vector2 ha;
                if (!live[i].GetBox(out ca, out ha))
                {
                    continue;
                }
                for (int j = i + 1; j < live.Count; j++)
                {
                    Vector2 cb;
                    Vector2 hb;
                    if (live[j].gameObject == live[i].gameObject || !live[j].GetBox(out cb, out hb))
                    {
                        continue;
                    }
                    // Any overlapping pair counts, unlike Unity, which needs a trigger collider
                    // and a Rigidbody2D on one side; no Stay or Exit message follows.
                    if (MathF.Abs(ca.x - cb.x) < ha.x + hb.x && MathF.Abs(ca.y - cb.y) < ha.y + hb.y)
                    {
                        (Collider2D, Collider2D) pair = (live[i], live[j]);
                        now.Add(pair);
                        if (!overlaps.Contains(pair))
                        {
                            entered.Add(pair);
                        }
                    }
                }
            }
            overlaps = now;
            foreach ((Collider2D a, Collider2D b) in entered)
            {
                if (a.Live())
                {
                    a.gameObject.SendMessage("OnTriggerEnter2D", b);
                }
                if (b.Live())
                {
                    b.gameObject.SendMessage("OnTriggerEnter2D", a);
                }
            }
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1f, 1f);
        public Vector2 offset;

        internal override bool GetBox(out Vector2 centre, out Vector2 half)
        {
            Vector3 p = transform.position;
            Vector3 s = transform.lossyScale;
            // The offset is added unscaled and rotation is ignored, unlike Unity, where the offset
            // is local and the box turns with the transform.
            centre = new Vector2(p.x + offset.x, p.y + offset.y);
            half = new Vector2(size.x * 0.5f * MathF.Abs(s.x), size.y * 0.5f * MathF.Abs(s.y));
            return true;
        }
    }
}
