// Stand-in for the Unity engine (UnityEngine): the little physics the scripts call. Rays are plain values;
// Physics2D.Raycast tests the EdgeCollider2D outlines in the scene (segment maths, no simulation);
// no 3D collider type is used by the scripts, so a 3D raycast has nothing to hit.
using System;

namespace UnityEngine
{
    public struct Ray
    {
        private Vector3 _origin;
        private Vector3 _direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            _origin = origin;
            _direction = direction.normalized;
        }

        public Vector3 origin
        {
            get { return _origin; }
            set { _origin = value; }
        }

        public Vector3 direction
        {
            get { return _direction; }
            set { _direction = value.normalized; }
        }

        public Vector3 GetPoint(float distance)
        {
            return _origin + _direction * distance;
        }
    }

    public struct RaycastHit
    {
        internal Collider Collider;

        public Collider collider { get { return Collider; } }
        public Transform transform { get { return Collider != null ? Collider.transform : null; } }
        public Vector3 point { get; internal set; }
        public Vector3 normal { get; internal set; }
        public float distance { get; internal set; }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;

        public bool isTrigger { get; set; }
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            return Raycast(ray, out hitInfo, float.PositiveInfinity, -1);
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            return Raycast(ray, out hitInfo, maxDistance, -1);
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            return false;
        }

        public static bool Raycast(Ray ray, float maxDistance)
        {
            RaycastHit hit;
            return Raycast(ray, out hit, maxDistance, -1);
        }
    }

    public struct RaycastHit2D
    {
        internal Collider2D Collider;

        public Collider2D collider { get { return Collider; } }
        public Transform transform { get { return Collider != null ? Collider.transform : null; } }
        public Vector2 point { get; internal set; }
        public Vector2 normal { get; internal set; }
        public float distance { get; internal set; }
        public float fraction { get; internal set; }

        public static implicit operator bool(RaycastHit2D hit)
        {
            return hit.Collider != null;
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }

        public Vector2 offset { get; set; }
    }

    public sealed class EdgeCollider2D : Collider2D
    {
        [SerializeField] private Vector2[] _points = { new Vector2(-0.5f, 0f), new Vector2(0.5f, 0f) };

        public Vector2[] points
        {
            get { return (Vector2[])_points.Clone(); }
            set { _points = value != null && value.Length >= 2 ? (Vector2[])value.Clone() : _points; }
        }

        public int edgeCount
        {
            get { return _points.Length - 1; }
        }

        internal Vector2 WorldPoint(int i)
        {
            return transform.TransformPoint(_points[i] + offset);
        }
    }

    public static class Physics2D
    {
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            return Raycast(origin, direction, float.PositiveInfinity);
        }

        // The nearest crossing of the ray with an edge of an active EdgeCollider2D.
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance)
        {
            var best = new RaycastHit2D();
            var bestT = distance;
            var dir = direction.normalized;
            // Colliders are tested whatever their layer, while Unity's default query skips the
            // Ignore Raycast layer.
            foreach (var o in Object.EnumerateLive(typeof(EdgeCollider2D), false))
            {
                var edge = (EdgeCollider2D)o;
                for (var i = 0; i < edge.edgeCount; i++)
                {
                    var a = edge.WorldPoint(i);
                    var b = edge.WorldPoint(i + 1);
                    float t;
                    if (RaySegment(origin, dir, a, b, out t) && t <= bestT)
                    {
                        bestT = t;
                        var seg = b - a;
                        best = new RaycastHit2D
                        {
                            Collider = edge,
                            point = origin + dir * t,
                            distance = t,
                            fraction = float.IsInfinity(distance) ? 0f : t / distance,
                            normal = new Vector2(-seg.y, seg.x).normalized
                        };
                    }
                }
            }
            return best;
        }

        private static bool RaySegment(Vector2 o, Vector2 d, Vector2 a, Vector2 b, out float t)
        {
            t = 0f;
            var s = b - a;
            var denom = d.x * s.y - d.y * s.x;
            if (Math.Abs(denom) < 1e-9f)
            {
                return false;
            }
            var ao = a - o;
            t = (ao.x * s.y - ao.y * s.x) / denom;
            var u = (ao.x * d.y - ao.y * d.x) / denom;
            return t >= 0f && u >= 0f && u <= 1f;
        }
    }
}
