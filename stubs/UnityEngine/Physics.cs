// Stand-in for the Unity engine (headless): raycasts against box colliders. Each box is the
// collider's center and size in its transform's space; a collider that holds the ray's start is not
// hit. Only enabled colliders on active objects in the ray's layers count.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Casts rays against box colliders only. Physics.Raycast normalizes the direction, skips
    /// colliders that are disabled, dead, inactive or outside the layer mask, and keeps the nearest
    /// hit within maxDistance. BoxCollider.Raycast finds that hit by a slab test in the box's local
    /// space.
    /// </summary>
    public struct RaycastHit
    {
        public Vector3 point, normal;
        public float distance;
        public Collider collider;
        public Transform transform => collider?.transform;
    }

    public abstract class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public abstract Bounds bounds { get; }
        internal abstract bool Raycast(Vector3 origin, Vector3 direction, out float distance, out Vector3 normal);
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        public override Bounds bounds
        {
            get
            {
                Vector3 min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue), max = -min;
                for (int i = 0; i < 8; i++)
                {
                    var corner = new Vector3((i & 1) == 0 ? -0.5f : 0.5f, (i & 2) == 0 ? -0.5f : 0.5f, (i & 4) == 0 ? -0.5f : 0.5f);
                    Vector3 p = transform.TransformPoint(center + Vector3.Scale(corner, size));
                    min = new Vector3(Math.Min(min.x, p.x), Math.Min(min.y, p.y), Math.Min(min.z, p.z));
                    max = new Vector3(Math.Max(max.x, p.x), Math.Max(max.y, p.y), Math.Max(max.z, p.z));
                }
                return new Bounds((min + max) / 2, max - min);
            }
        }

        internal override bool Raycast(Vector3 origin, Vector3 direction, out float distance, out Vector3 normal)
        {
            distance = 0;
            normal = Vector3.zero;
            Transform t = transform;
            Vector3 o = t.InverseTransformPoint(origin) - center;
            Vector3 d = t.InverseTransformVector(direction);
            float[] po = { o.x, o.y, o.z }, pd = { d.x, d.y, d.z }, half = { size.x / 2, size.y / 2, size.z / 2 };
            if (Math.Abs(o.x) <= half[0] && Math.Abs(o.y) <= half[1] && Math.Abs(o.z) <= half[2]) return false;
            float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
            int axis = -1;
            float sign = 0;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(pd[i]) < 1e-12f)
                {
                    if (Math.Abs(po[i]) > half[i]) return false;
                    continue;
                }
                float t1 = (-half[i] - po[i]) / pd[i], t2 = (half[i] - po[i]) / pd[i];
                if (t1 > t2) (t1, t2) = (t2, t1);
                if (t1 > enter) { enter = t1; axis = i; sign = pd[i] > 0 ? -1 : 1; }
                exit = Math.Min(exit, t2);
            }
            if (axis < 0 || enter > exit || enter < 0) return false;
            distance = enter;
            // The face normal through the inverse transpose: row 'axis' of the world-to-local map.
            Vector3 ix = t.InverseTransformVector(Vector3.right), iy = t.InverseTransformVector(Vector3.up), iz = t.InverseTransformVector(Vector3.forward);
            float Pick(Vector3 v) => axis == 0 ? v.x : axis == 1 ? v.y : v.z;
            normal = (new Vector3(Pick(ix), Pick(iy), Pick(iz)) * sign).normalized;
            return true;
        }
    }

    public static class Physics
    {
        public const int DefaultRaycastLayers = ~(1 << 2);

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers) =>
            Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, layerMask);

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
        {
            hitInfo = default;
            Vector3 dir = direction.normalized;
            if (dir == Vector3.zero) return false;
            float best = maxDistance;
            bool hit = false;
            foreach (Collider c in Host.colliders)
            {
                GameObject go = c.gameObject;
                if (!c.enabled || !go.live || (layerMask & (1 << go.layer)) == 0 || !go.activeInHierarchy) continue;
                if (!c.Raycast(origin, dir, out float distance, out Vector3 normal) || distance > best) continue;
                best = distance;
                hit = true;
                hitInfo = new RaycastHit { point = origin + dir * distance, normal = normal, distance = distance, collider = c };
            }
            return hit;
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool useGravity = true;
    }

    public struct ContactPoint
    {
        public Vector3 normal;
    }

    public class Collision
    {
        public GameObject gameObject { get; internal set; }
        /// <summary>
        /// In this stub every index gives a default contact with a zero normal, unlike Unity, which
        /// returns the contact point at that index.
        /// </summary>
        public ContactPoint GetContact(int index) => default;
    }
}
