// Stand-in for the Unity engine's physics and camera: Physics.Raycast against SphereColliders
// (radius set by the host), Camera.ViewportPointToRay, Collider and Rigidbody. No simulation.
using System;

namespace UnityEngine
{
    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction * (1 / direction.magnitude);
        }
    }

    public struct RaycastHit
    {
        public Transform transform { get; internal set; }
    }

    public class Collider : Component
    {
    }

    /// <summary>Host side: a ball of radius around its object's position.</summary>
    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class Camera : Behaviour
    {
        const float FieldOfView = 60;

        /// <summary>From the camera; (0.5, 0.5) is the centre, and looks along forward.</summary>
        public Ray ViewportPointToRay(Vector3 position)
        {
            Vector3 angles = transform.rotation.eulerAngles;
            Quaternion look = Quaternion.Euler(angles.x - (position.y - 0.5f) * FieldOfView,
                angles.y + (position.x - 0.5f) * FieldOfView, 0);
            return new Ray(transform.position, look.forward);
        }
    }

    public static class Physics
    {
        /// <summary>The nearest active SphereCollider that the ray enters within maxDistance.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            bool found = false;
            foreach (SphereCollider sphere in Engine.Active<SphereCollider>())
            {
                Vector3 toCentre = sphere.transform.position - ray.origin;
                float along = Vector3.Dot(toCentre, ray.direction);
                float halfChord = sphere.radius * sphere.radius - (Vector3.Dot(toCentre, toCentre) - along * along);
                float enter = along - (float)Math.Sqrt(Math.Max(halfChord, 0));
                if (halfChord >= 0 && enter >= 0 && enter <= maxDistance)
                {
                    maxDistance = enter;
                    hitInfo.transform = sphere.transform;
                    found = true;
                }
            }
            return found;
        }
    }
}
