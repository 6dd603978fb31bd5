// A plain stand-in for the Unity engine: colliders as axis-aligned boxes, rays and the camera.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;

        internal virtual Vector3 offset => Vector3.zero;
        internal virtual Vector3 extent => Vector3.zero;
        internal Vector3 min => transform.position + offset - extent * 0.5f;
        internal Vector3 max => transform.position + offset + extent * 0.5f;

        internal bool Overlaps(Collider other)
        {
            return min.x < other.max.x && other.min.x < max.x && min.y < other.max.y && other.min.y < max.y
                && min.z < other.max.z && other.min.z < max.z;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);

        internal override Vector3 offset => center;
        internal override Vector3 extent => size;
    }

    /// <summary>
    /// An upright capsule, taken as the box around it.
    /// </summary>
    public class CapsuleCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;
        public float height = 2f;

        internal override Vector3 offset => center;
        internal override Vector3 extent => new Vector3(2 * radius, Math.Max(height, 2 * radius), 2 * radius);
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction.normalized;
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
    }

    public static class Physics
    {
        /// <summary>
        /// The enabled colliders of the scene's active objects.
        /// </summary>
        internal static List<Collider> colliders => Engine.objects.Where(g => g.activeInHierarchy)
            .SelectMany(g => g.GetComponents<Collider>()).Where(c => c.enabled).ToList();

        /// <summary>
        /// Finds the nearest collider along the ray within maxDistance, never one the ray starts in.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit { distance = maxDistance };
            foreach (var collider in colliders)
            {
                float near = float.NegativeInfinity, far = float.PositiveInfinity;
                var within = true;
                for (var i = 0; i < 3; i++)
                {
                    float origin = ray.origin.n[i], direction = ray.direction.n[i];
                    float low = collider.min.n[i], high = collider.max.n[i];
                    if (direction == 0)
                    {
                        within &= origin > low && origin < high;
                        continue;
                    }
                    near = Math.Max(near, Math.Min((low - origin) / direction, (high - origin) / direction));
                    far = Math.Min(far, Math.Max((low - origin) / direction, (high - origin) / direction));
                }
                if (within && near > 0 && near <= far && near <= hitInfo.distance)
                {
                    hitInfo = new RaycastHit { collider = collider, distance = near };
                }
            }
            return hitInfo.collider != null;
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance)
        {
            return Raycast(new Ray(origin, direction), out _, maxDistance);
        }
    }

    /// <summary>
    /// Camera.main here returns the first active object tagged MainCamera that has a Camera, even
    /// if that Camera is disabled; Unity's Camera.main returns only an enabled camera.
    /// </summary>
    public class Camera : Behaviour
    {
        /// <summary>
        /// The active camera tagged "MainCamera".
        /// </summary>
        public static Camera main => Engine.objects.Where(g => g.activeInHierarchy && g.tag == "MainCamera")
            .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        /// <summary>
        /// A ray from the camera along its view.
        /// </summary>
        public Ray ViewportPointToRay(Vector3 position)
        {
            // This stub ignores the position argument, so every call gives the same forward ray
            // from the camera; Unity casts through the given viewport point, starting on the near
            // clip plane.
            return new Ray(transform.position, transform.TransformDirection(Vector3.forward));
        }
    }
}
