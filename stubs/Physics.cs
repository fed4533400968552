// Plain stand-in of the Unity engine, written from what src/ calls; it is not the engine.
// Its physics is plain: every collider is an axis-aligned box, rotation is ignored.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode { Acceleration }

    public enum RigidbodyConstraints { None, FreezeRotation, FreezeAll }

    public abstract class Collider : Behaviour
    {
        public bool isTrigger;
        public Vector3 center;

        internal Rigidbody attachedRigidbody => GetComponentInParent<Rigidbody>();

        internal Vector3 worldCenter => transform.TransformPoint(center);

        /// <summary>
        /// Half the size of its box in the world.
        /// </summary>
        internal abstract Vector3 extents { get; }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;

        internal override Vector3 extents => Vector3.Scale(size, transform.lossyScale) / 2;
    }

    /// <summary>
    /// Stands in the physics as the box around the sphere.
    /// </summary>
    public class SphereCollider : Collider
    {
        public float radius = 0.5f;

        internal override Vector3 extents
        {
            get
            {
                var scale = transform.lossyScale;
                return Vector3.one * (radius * Math.Max(scale.x, Math.Max(scale.y, scale.z)));
            }
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public float maxAngularVelocity = 7;
        public RigidbodyConstraints constraints;
        public bool isKinematic;

        /// <summary>
        /// Acceleration in the body's own axes, capped at maxAngularVelocity.
        /// </summary>
        public void AddRelativeTorque(Vector3 torque, ForceMode mode)
        {
            angularVelocity += transform.TransformDirection(torque) * Time.deltaTime;
            if (angularVelocity.magnitude > maxAngularVelocity)
            {
                angularVelocity = angularVelocity.normalized * maxAngularVelocity;
            }
        }
    }

    public class Collision
    {
        public readonly Collider collider;

        internal Collision(Collider collider)
        {
            this.collider = collider;
        }

        public GameObject gameObject => collider.gameObject;

        public Transform transform => collider.transform;
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public Collider collider;
    }

    public static class Physics
    {
        const float Gravity = -9.81f;
        static readonly HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
        static readonly HashSet<(Collider, Collider)> triggers = new HashSet<(Collider, Collider)>();

        internal static void Reset()
        {
            contacts.Clear();
            triggers.Clear();
        }

        static bool Live(Collider c) => c.enabled && !c.destroyed && c.gameObject.activeInHierarchy;

        static List<Collider> Colliders() => Engine.objects.SelectMany(g => g.GetComponents<Collider>()).Where(Live).ToList();

        static bool Overlap(Vector3 aCenter, Vector3 aExtents, Vector3 bCenter, Vector3 bExtents, out Vector3 push)
        {
            var d = aCenter - bCenter;
            var depth = aExtents + bExtents - new Vector3(Math.Abs(d.x), Math.Abs(d.y), Math.Abs(d.z));
            // Out along the axis of least depth, away from b.
            int axis = depth.x < depth.y && depth.x < depth.z ? 0 : depth.y < depth.z ? 1 : 2;
            float amount = Math.Max(depth[axis], 0) * Math.Sign(d[axis]);
            push = new Vector3(axis == 0 ? amount : 0, axis == 1 ? amount : 0, axis == 2 ? amount : 0);
            return depth.x > 0 && depth.y > 0 && depth.z > 0;
        }

        static bool Overlap(Collider a, Collider b, out Vector3 push) => Overlap(a.worldCenter, a.extents, b.worldCenter, b.extents, out push);

        /// <summary>
        /// Moves the bodies, pushes them out of solid colliders and sends the collision and trigger
        /// messages.
        /// </summary>
        internal static void Step()
        {
            var colliders = Colliders();
            var touching = new HashSet<(Collider, Collider)>();
            var bodies = Engine.objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Rigidbody>()).Where(rb => rb != null && !rb.isKinematic).ToList();
            foreach (var rb in bodies)
            {
                rb.velocity.y += Gravity * Time.deltaTime;
                rb.transform.position += rb.velocity * Time.deltaTime;
                foreach (var own in colliders.Where(c => !c.isTrigger && c.attachedRigidbody == rb))
                {
                    // Contacts are found before any push, so a body resting on two colliders touches both.
                    foreach (var other in colliders.Where(c => !c.isTrigger && c.attachedRigidbody != rb && Overlap(own, c, out _)).ToList())
                    {
                        Overlap(own, other, out var push);
                        rb.transform.position += push;
                        // The velocity into the surface is cleared.
                        rb.velocity = new Vector3(push.x * rb.velocity.x < 0 ? 0 : rb.velocity.x, push.y * rb.velocity.y < 0 ? 0 : rb.velocity.y, push.z * rb.velocity.z < 0 ? 0 : rb.velocity.z);
                        touching.Add((own, other));
                    }
                }
            }
            Report(contacts, touching, "OnCollision", true);

            colliders = Colliders();
            var inside = new HashSet<(Collider, Collider)>();
            foreach (var trigger in colliders.Where(c => c.isTrigger))
            {
                // One side needs a rigidbody, and the same body does not trigger itself.
                foreach (var other in colliders.Where(c => !c.isTrigger && c.attachedRigidbody != trigger.attachedRigidbody))
                {
                    if (Overlap(trigger, other, out _))
                    {
                        inside.Add((trigger, other));
                    }
                }
            }
            Report(triggers, inside, "OnTrigger", false);
        }

        /// <summary>
        /// Enter for new pairs, Stay for kept ones, to both sides; Exit for pairs that parted while
        /// both colliders stay on. A collider turned off or destroyed ends its pairs silently, as in
        /// the engine.
        /// </summary>
        static void Report(HashSet<(Collider, Collider)> before, HashSet<(Collider, Collider)> now, string message, bool collision)
        {
            void Send(Collider a, Collider b, string phase)
            {
                Engine.Send(a.gameObject, message + phase, collision ? new Collision(b) : b);
                Engine.Send(b.gameObject, message + phase, collision ? new Collision(a) : a);
            }
            foreach (var (a, b) in now)
            {
                Send(a, b, before.Contains((a, b)) ? "Stay" : "Enter");
            }
            foreach (var (a, b) in before)
            {
                if (!now.Contains((a, b)) && Live(a) && Live(b))
                {
                    Send(a, b, "Exit");
                }
            }
            before.Clear();
            before.UnionWith(now);
        }

        static IEnumerable<Collider> OnMask(int layerMask) => Colliders().Where(c => (layerMask & (1 << c.gameObject.layer)) != 0);

        /// <summary>
        /// The colliders on the mask that touch the box; its orientation is ignored.
        /// </summary>
        public static Collider[] OverlapBox(Vector3 center, Vector3 halfExtents, Quaternion orientation, int layerMask) =>
            OnMask(layerMask).Where(c => Overlap(c.worldCenter, c.extents, center, halfExtents, out _)).ToArray();

        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask) => OverlapBox(position, Vector3.one * radius, Quaternion.identity, layerMask);

        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask) => Raycast(origin, direction, out _, maxDistance, layerMask);

        /// <summary>
        /// The nearest collider on the mask that the ray enters within maxDistance; a collider
        /// around the origin is not hit.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default;
            var dir = direction.normalized;
            float nearest = maxDistance;
            foreach (var c in OnMask(layerMask))
            {
                Vector3 low = c.worldCenter - c.extents, high = c.worldCenter + c.extents;
                float enter = float.MinValue, leave = float.MaxValue;
                for (int axis = 0; axis < 3; axis++)
                {
                    if (Math.Abs(dir[axis]) < 1e-6f)
                    {
                        if (origin[axis] < low[axis] || origin[axis] > high[axis])
                        {
                            leave = float.MinValue;
                        }
                        continue;
                    }
                    float t1 = (low[axis] - origin[axis]) / dir[axis], t2 = (high[axis] - origin[axis]) / dir[axis];
                    enter = Math.Max(enter, Math.Min(t1, t2));
                    leave = Math.Min(leave, Math.Max(t1, t2));
                }
                if (enter > 0 && enter <= leave && enter <= nearest)
                {
                    nearest = enter;
                    hitInfo = new RaycastHit { point = origin + dir * enter, collider = c };
                }
            }
            return hitInfo.collider != null;
        }
    }
}
