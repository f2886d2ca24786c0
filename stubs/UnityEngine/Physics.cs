// Stand-in for the Unity engine's physics: box colliders (position-aligned, rotation and scale left
// out), a Rigidbody marker, Physics.Raycast and the contact messages the player sends.
using System;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public Vector3 size = Vector3.one;

        Vector3 Min { get { return transform.position + center - size / 2; } }
        Vector3 Max { get { return transform.position + center + size / 2; } }

        internal bool Overlaps(BoxCollider o)
        {
            Vector3 a = Min, b = Max, c = o.Min, d = o.Max;
            return a.x < d.x && c.x < b.x && a.y < d.y && c.y < b.y && a.z < d.z && c.z < b.z;
        }

        // Distance along the ray to where it enters the box; none when the box holds the origin.
        internal float? Entry(Vector3 origin, Vector3 direction)
        {
            float[] o = { origin.x, origin.y, origin.z }, dir = { direction.x, direction.y, direction.z };
            float[] lo = { Min.x, Min.y, Min.z }, hi = { Max.x, Max.y, Max.z };
            float near = 0, far = float.MaxValue;
            bool inside = true;
            for (int i = 0; i < 3; i++)
            {
                if (o[i] <= lo[i] || o[i] >= hi[i]) inside = false;
                if (Math.Abs(dir[i]) < 1e-6f)
                {
                    if (o[i] < lo[i] || o[i] > hi[i]) return null;
                    continue;
                }
                float t1 = (lo[i] - o[i]) / dir[i], t2 = (hi[i] - o[i]) / dir[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            if (inside || near > far) return null;
            return near;
        }
    }

    /// <summary>A marker only: no gravity, no motion.</summary>
    public class Rigidbody : Component { }

    public class Collision
    {
        public Collision(Collider other) { collider = other; }
        public Collider collider { get; }
        public GameObject gameObject { get { return collider.gameObject; } }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Vector3 point { get; internal set; }
        public float distance { get; internal set; }
    }

    public static class Physics
    {
        // The nearest enabled collider of an active object, triggers included.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            RaycastHit? hit = UnityPlayer.Raycast(origin, direction, maxDistance);
            hitInfo = hit ?? default(RaycastHit);
            return hit.HasValue;
        }
    }
}
