// Stand-in for Unity's physics queries and trigger events: box and sphere colliders as
// axis-aligned volumes (rotation ignored), raycasts, linecasts and OnTriggerEnter.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public abstract class Collider : Component
    {
        const float Epsilon = 1e-4f;

        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        public Vector3 center { get; set; }

        internal Vector3 Middle => transform.position + center;

        /// <summary>The distance from the origin to the volume's nearest point along dir, if within reach.</summary>
        internal abstract bool Cast(Vector3 origin, Vector3 dir, out float distance);

        /// <summary>How far p lies outside the volume (negative inside); boxes measure by their nearest face.</summary>
        internal abstract float Outside(Vector3 p);

        internal bool Holds(Vector3 p) => Outside(p) < -Epsilon;

        /// <summary>Volumes overlap when they share space; faces that only touch do not count.</summary>
        internal static bool Overlap(Collider a, Collider b)
        {
            if (a is BoxCollider ba && b is BoxCollider bb)
            {
                Vector3 d = ba.Middle - bb.Middle, h = ba.Half + bb.Half;
                return Math.Abs(d.x) < h.x - Epsilon && Math.Abs(d.y) < h.y - Epsilon && Math.Abs(d.z) < h.z - Epsilon;
            }
            if (a is SphereCollider sa) return b.Outside(sa.Middle) < sa.radius - Epsilon;
            return a.Outside(((SphereCollider)b).Middle) < ((SphereCollider)b).radius - Epsilon;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size { get; set; } = new Vector3(1, 1, 1);

        internal Vector3 Half => size * 0.5f;

        internal override float Outside(Vector3 p)
        {
            Vector3 d = p - Middle, h = Half;
            float dx = Math.Abs(d.x) - h.x, dy = Math.Abs(d.y) - h.y, dz = Math.Abs(d.z) - h.z;
            float outside = new Vector3(Math.Max(dx, 0), Math.Max(dy, 0), Math.Max(dz, 0)).magnitude;
            return outside > 0 ? outside : Math.Max(dx, Math.Max(dy, dz));
        }

        internal override bool Cast(Vector3 origin, Vector3 dir, out float distance)
        {
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            Vector3 min = Middle - Half, max = Middle + Half;
            for (int axis = 0; axis < 3; axis++)
            {
                float o = origin[axis], d = dir[axis];
                if (Math.Abs(d) < 1e-9f)
                {
                    if (o < min[axis] || o > max[axis]) { distance = 0; return false; }
                    continue;
                }
                float t1 = (min[axis] - o) / d, t2 = (max[axis] - o) / d;
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            distance = Math.Max(near, 0);
            return far > 0 && far >= near;
        }
    }

    public class SphereCollider : Collider
    {
        public float radius { get; set; } = 0.5f;

        internal override float Outside(Vector3 p) => (p - Middle).magnitude - radius;

        internal override bool Cast(Vector3 origin, Vector3 dir, out float distance)
        {
            Vector3 oc = origin - Middle;
            float b = Vector3.Dot(oc, dir), disc = b * b - (Vector3.Dot(oc, oc) - radius * radius);
            distance = disc < 0 ? -1 : -b - (float)Math.Sqrt(disc);
            return distance >= 0;
        }
    }

    public class Rigidbody : Component { }

    public struct Ray
    {
        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction.normalized;
        }

        public Vector3 origin { get; }
        public Vector3 direction { get; }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Transform transform => collider?.transform;
        public float distance { get; internal set; }
    }

    public static class Physics
    {
        static List<Collider> Colliders()
        {
            var list = new List<Collider>();
            foreach (GameObject go in Engine.objects)
                if (go.activeSelf)
                    foreach (Component c in go.components)
                        if (c is Collider col && col.enabled) list.Add(col);
            return list;
        }

        /// <summary>The nearest collider along the ray, triggers included; one that holds the origin is left out.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            Vector3 dir = direction.normalized;
            foreach (Collider c in Colliders())
                if (!c.Holds(origin) && c.Cast(origin, dir, out float distance) && distance <= maxDistance
                    && (hitInfo.collider == null || distance < hitInfo.distance))
                    hitInfo = new RaycastHit { collider = c, distance = distance };
            return hitInfo.collider != null;
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo) => Raycast(ray.origin, ray.direction, out hitInfo, float.PositiveInfinity);

        public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo) =>
            Raycast(start, end - start, out hitInfo, (end - start).magnitude);

        /// <summary>Sends OnTriggerEnter to both objects of each pair that began to overlap since the last frame.</summary>
        internal static void Triggers(ref HashSet<(int, int)> touching)
        {
            List<Collider> all = Colliders();
            var now = new HashSet<(int, int)>();
            var entered = new List<(Collider, Collider)>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider a = all[i], b = all[j];
                    // Rigidbody does nothing in this stub, so trigger events fire without one,
                    // unlike Unity, which sends OnTriggerEnter only when one of the pair has a
                    // Rigidbody.
                    if ((a.isTrigger || b.isTrigger) && a.gameObject != b.gameObject && Collider.Overlap(a, b))
                    {
                        var pair = (Math.Min(a.id, b.id), Math.Max(a.id, b.id));
                        now.Add(pair);
                        if (!touching.Contains(pair)) entered.Add((a, b));
                    }
                }
            touching = now;
            foreach ((Collider a, Collider b) in entered)
            {
                Enter(a.gameObject, b);
                Enter(b.gameObject, a);
            }
        }

        static void Enter(GameObject go, Collider other)
        {
            if (!go.activeSelf) return;
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour) Engine.Send(c, "OnTriggerEnter", other);
        }
    }
}
