// Plain stand-in for the Unity engine's bodies, colliders, rays and cameras: enough for the menu's
// own trail and raycast code to find what a swipe crosses. Nothing is simulated or drawn.
using System;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode { Impulse }

    public class Rigidbody : Component
    {
        public Vector3 velocity;

        public void AddTorque(Vector3 torque, ForceMode mode) { }
    }

    /// <summary>A sphere around the object's position.</summary>
    public class Collider : Component
    {
        public float radius = 0.5f;
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction.normalized;
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
    }

    public static class Physics
    {
        // The nearest active collider on a layer in the mask.
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance, int layerMask)
        {
            hit = new RaycastHit();
            float nearest = maxDistance;
            foreach (GameObject o in Engine.objects.Where(o => o.activeInHierarchy && (layerMask & (1 << o.layer)) != 0))
            {
                Collider c = o.GetComponent<Collider>();
                if (!c) continue;
                Vector3 toCentre = c.transform.position - ray.origin;
                float along = Vector3.Dot(toCentre, ray.direction);
                float apart = Vector3.Dot(toCentre, toCentre) - along * along;
                if (apart > c.radius * c.radius) continue;
                float depth = (float)Math.Sqrt(c.radius * c.radius - apart);
                float t = along - depth >= 0 ? along - depth : along + depth;
                if (t < 0 || t > nearest) continue;
                nearest = t;
                hit.collider = c;
                hit.point = ray.origin + ray.direction * t;
            }
            return hit.collider != null;
        }
    }

    /// <summary>One plain perspective projection looking along +z, shared by the three conversions.</summary>
    public class Camera : Component
    {
        public float aspect;

        public static Camera main
        {
            get
            {
                return Engine.objects.Where(o => o.activeInHierarchy && o.tag == "MainCamera")
                    .Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);
            }
        }

        // World units a pixel spans at depth 1 (a 60 degree view across the screen's height).
        static float PixelSize { get { return 2f * 0.57735f / Screen.height; } }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 eye = transform.position;
            float size = p.z * PixelSize;
            return new Vector3(eye.x + (p.x - Screen.width / 2f) * size, eye.y + (p.y - Screen.height / 2f) * size, eye.z + p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 w)
        {
            Vector3 eye = transform.position;
            float depth = w.z - eye.z;
            float size = depth * PixelSize;
            return new Vector3((w.x - eye.x) / size + Screen.width / 2f, (w.y - eye.y) / size + Screen.height / 2f, depth);
        }

        public Ray ScreenPointToRay(Vector3 p)
        {
            return new Ray(transform.position, ScreenToWorldPoint(new Vector3(p.x, p.y, 1f)) - transform.position);
        }
    }

    public class LineRenderer : Component
    {
        public void SetPosition(int index, Vector3 position) { }

        public void SetColors(Color start, Color end) { }
    }
}
