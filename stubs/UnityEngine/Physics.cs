// Stand-in for Unity's Ray, RaycastHit, Plane and Physics.Raycast. There is no physics engine: a ray
// is tested against the boxes of the live BoxCollider2D components.
using System.Linq;

namespace UnityEngine
{
    public struct Ray
    {
        public Vector3 origin { get; set; }
        public Vector3 direction { get; set; }

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction.normalized;
        }

        public Vector3 GetPoint(float distance) => origin + direction * distance;
    }

    /// <summary>
    /// Only transform, point and distance are filled in, whereas Unity's RaycastHit also gives
    /// collider, normal and more.
    /// </summary>
    public struct RaycastHit
    {
        public Transform transform { get; internal set; }
        public Vector3 point { get; internal set; }
        public float distance { get; internal set; }
    }

    public struct Plane
    {
        public Vector3 normal { get; set; }
        public float distance { get; set; }

        public Plane(Vector3 inNormal, Vector3 inPoint)
        {
            normal = inNormal.normalized;
            distance = -Vector3.Dot(normal, inPoint);
        }

        public bool Raycast(Ray ray, out float enter)
        {
            float along = Vector3.Dot(ray.direction, normal);
            float toPlane = -Vector3.Dot(ray.origin, normal) - distance;
            if (Mathf.Abs(along) < 1e-6f)
            {
                enter = 0f;
                return false;
            }
            enter = toPlane / along;
            return enter > 0f;
        }
    }

    public static class Physics
    {
        /// <summary>The nearest box of a live BoxCollider2D that the ray crosses, in the box's own plane.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = default;
            bool hit = false;
            // Unity's Physics.Raycast checks 3D colliders only and never hits a BoxCollider2D;
            // here each enabled box counts as a flat rectangle in its local z = 0 plane, edges
            // included.
            foreach (BoxCollider2D box in Object.FindObjectsOfType<BoxCollider2D>().Where(b => b.enabled))
            {
                Transform t = box.transform;
                Vector3 origin = t.InverseTransformPoint(ray.origin);
                Vector3 along = t.InverseTransformPoint(ray.origin + ray.direction) - origin;
                if (Mathf.Abs(along.z) < 1e-6f)
                {
                    continue;
                }
                float k = -origin.z / along.z;
                Vector3 p = origin + along * k;
                Vector3 point = t.TransformPoint(p);
                float d = Vector3.Distance(ray.origin, point);
                if (k >= 0 && (!hit || d < hitInfo.distance) &&
                    Mathf.Abs(p.x - box.offset.x) <= box.size.x / 2 && Mathf.Abs(p.y - box.offset.y) <= box.size.y / 2)
                {
                    hit = true;
                    hitInfo = new RaycastHit { transform = t, point = point, distance = d };
                }
            }
            return hit;
        }
    }
}
