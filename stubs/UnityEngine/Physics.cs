// Stand-in for the Unity engine (not Unity's code): plain physics. Every collider is a sphere at
// its transform; the ground is at y = 0.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Raycast and Triggers scan live colliders; Triggers keeps the last call's overlapping pairs
    /// so it messages only pairs that began or ended.
    /// </summary>
    public class Collider : Component
    {
        public bool enabled = true, isTrigger;
        public float radius = 0.5f;
        internal bool Live => !destroyed && enabled && gameObject.activeInHierarchy;
    }

    public class CharacterController : Collider
    {
        public bool isGrounded;

        public void Move(Vector3 motion)
        {
            Vector3 p = transform.position + motion;
            isGrounded = p.y <= 0;
            if (isGrounded) p.y = 0;
            transform.position = p;
        }
    }

    public class Rigidbody : Component
    {
        public bool isKinematic, freezeRotation;
        internal Vector3 force;
        /// <summary>
        /// The position is ignored, so no torque results, unlike Unity.
        /// </summary>
        public void AddForceAtPosition(Vector3 force, Vector3 position) => this.force += force;
    }

    public class TrailRenderer : Component { }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public float distance;
        public Rigidbody rigidbody;
    }

    public static class Physics
    {
        internal static List<(Collider, Collider)> pairs = new List<(Collider, Collider)>();

        static Collider[] Live() => Engine.Components<Collider>().Where(c => c.Live).ToArray();

        // The nearest non-trigger collider on the ray that the ray does not start inside.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            Vector3 dir = direction * (1 / direction.magnitude);
            foreach (var c in Live())
            {
                Vector3 toCentre = c.transform.position - origin;
                float along = Vector3.Dot(toCentre, dir), r2 = c.radius * c.radius;
                float miss2 = Vector3.Dot(toCentre, toCentre) - along * along;
                // Triggers are always skipped, whereas Unity's Raycast hits them by default.
                if (c.isTrigger || Vector3.Dot(toCentre, toCentre) <= r2 || along < 0 || miss2 > r2) continue;
                float distance = along - (float)Math.Sqrt(r2 - miss2);
                if (distance > maxDistance || (hitInfo.collider is not null && distance >= hitInfo.distance)) continue;
                hitInfo = new RaycastHit { collider = c, point = origin + dir * distance, distance = distance };
            }
            for (var t = hitInfo.collider?.transform; t != null && hitInfo.rigidbody is null; t = t.parent)
                hitInfo.rigidbody = t.GetComponent<Rigidbody>();
            return hitInfo.collider is not null;
        }

        // Sends OnTriggerEnter and OnTriggerExit to both objects when a trigger starts or stops
        // overlapping a collider of another root.
        internal static void Triggers()
        {
            var cols = Live();
            var now = new List<(Collider, Collider)>();
            for (int i = 0; i < cols.Length; i++)
                for (int j = i + 1; j < cols.Length; j++)
                {
                    Collider a = cols[i], b = cols[j];
                    // No Rigidbody is needed here, though Unity sends trigger messages only when
                    // one of the pair has one.
                    if ((a.isTrigger || b.isTrigger) && a.transform.root != b.transform.root
                        && Vector3.Distance(a.transform.position, b.transform.position) < a.radius + b.radius)
                        now.Add((a, b));
                }
            foreach (var (a, b) in now.Except(pairs).ToArray()) Touch(a, b, "OnTriggerEnter");
            foreach (var (a, b) in pairs.Except(now).ToArray()) if (a && b) Touch(a, b, "OnTriggerExit");
            pairs = now;
        }

        static void Touch(Collider a, Collider b, string message)
        {
            Engine.Send(a.gameObject, message, b);
            Engine.Send(b.gameObject, message, a);
        }
    }
}
