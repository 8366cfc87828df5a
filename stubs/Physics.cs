// Stand-in for the Unity engine's physics: not the engine. Colliders are boxes of their object's
// position and scale; bodies move by their velocity and bounce off what they start to touch.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode { Force }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public float mass = 1f;
        public bool isKinematic;

        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) => velocity += force / mass * Time.deltaTime;

        /// <summary>Pushes away from the point, less with distance, nothing past the radius.</summary>
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius)
        {
            var away = transform.position - explosionPosition;
            if (away.magnitude <= explosionRadius) AddForce(away.normalized * explosionForce * (1 - away.magnitude / explosionRadius));
        }
    }

    public class Collider : Component
    {
        public bool isTrigger;
        internal Vector3 min => transform.position - Half;
        internal Vector3 max => transform.position + Half;
        Vector3 Half
        {
            get { var s = transform.lossyScale; return new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)) * 0.5f; }
        }
    }

    public struct ContactPoint
    {
        public Vector3 point;
    }

    public class Collision
    {
        public GameObject gameObject;
        public ContactPoint[] contacts;
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public static class Physics
    {
        internal static readonly HashSet<(int, int)> touching = new();

        static IEnumerable<Collider> Colliders() => Engine.Active().SelectMany(g => g.components.OfType<Collider>());

        /// <summary>The nearest box that the ray enters; a box holding the ray's origin is passed over.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            hitInfo = default;
            float best = float.MaxValue;
            foreach (var c in Colliders())
            {
                Vector3 lo = c.min, hi = c.max;
                if (Between(origin, lo, hi)) continue;
                float near = 0f, far = float.MaxValue;
                for (int i = 0; i < 3 && near <= far; i++)
                {
                    if (direction[i] == 0f)
                    {
                        if (origin[i] < lo[i] || origin[i] > hi[i]) far = -1f;
                        continue;
                    }
                    float a = (lo[i] - origin[i]) / direction[i], b = (hi[i] - origin[i]) / direction[i];
                    near = Math.Max(near, Math.Min(a, b));
                    far = Math.Min(far, Math.Max(a, b));
                }
                if (near <= far && near < best) { best = near; hitInfo.collider = c; }
            }
            return hitInfo.collider is not null;
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius) => Colliders().Where(c =>
        {
            var d = position - Clamp(position, c.min, c.max);
            return d.magnitude <= radius;
        }).ToArray();

        static bool Between(Vector3 p, Vector3 lo, Vector3 hi) => Clamp(p, lo, hi).Equals(p);
        static Vector3 Clamp(Vector3 p, Vector3 lo, Vector3 hi) =>
            new(Math.Clamp(p.x, lo.x, hi.x), Math.Clamp(p.y, lo.y, hi.y), Math.Clamp(p.z, lo.z, hi.z));

        internal static void Step(float dt)
        {
            foreach (var body in Engine.Active().SelectMany(g => g.components.OfType<Rigidbody>()).ToList())
                if (!body.isKinematic) body.transform.position += body.velocity * dt;
            var all = Colliders().ToArray();
            var boxes = all.Select(c => (c.min, c.max, body: c.GetComponent<Rigidbody>() is not null)).ToArray();
            var now = new HashSet<(int, int)>();
            for (int i = 0; i < all.Length; i++)
                for (int j = i + 1; j < all.Length; j++)
                {
                    Collider a = all[i], b = all[j];
                    Vector3 lo = Max(boxes[i].min, boxes[j].min), hi = Min(boxes[i].max, boxes[j].max);
                    // A pair goes on when either collider has a Rigidbody, kinematic or not, so
                    // two kinematic bodies get OnCollisionEnter here, which Unity does not send
                    // them.
                    if (!(lo.x < hi.x && lo.y < hi.y && lo.z < hi.z) || !boxes[i].body && !boxes[j].body) continue;
                    var key = (Math.Min(a.id, b.id), Math.Max(a.id, b.id));
                    now.Add(key);
                    if (touching.Contains(key) || !a.gameObject.activeInHierarchy || !b.gameObject.activeInHierarchy) continue;
                    if (a.isTrigger || b.isTrigger)
                    {
                        Engine.Send(a.gameObject, "OnTriggerEnter", b);
                        Engine.Send(b.gameObject, "OnTriggerEnter", a);
                        continue;
                    }
                    // The axis they overlap least on, for the speed at which they close on it.
                    Vector3 size = hi - lo, closing = Velocity(a) - Velocity(b);
                    int axis = 0;
                    for (int k = 1; k < 3; k++)
                        if (size[k] / Math.Max(Math.Abs(closing[k]), 1e-3f) < size[axis] / Math.Max(Math.Abs(closing[axis]), 1e-3f)) axis = k;
                    Bounce(a, b, axis);
                    Bounce(b, a, axis);
                    var contacts = new[] { new ContactPoint { point = (lo + hi) * 0.5f } };
                    Engine.Send(a.gameObject, "OnCollisionEnter", new Collision { gameObject = b.gameObject, contacts = contacts });
                    Engine.Send(b.gameObject, "OnCollisionEnter", new Collision { gameObject = a.gameObject, contacts = contacts });
                }
            touching.Clear();
            touching.UnionWith(now);
        }

        // A moving body turns back off the other, unless the other is a body of next to no mass.
        static void Bounce(Collider me, Collider other, int axis)
        {
            var body = me.GetComponent<Rigidbody>();
            var them = other.GetComponent<Rigidbody>();
            if (body is null || body.isKinematic || them is not null && !them.isKinematic && them.mass < body.mass * 1e-3f) return;
            var v = body.velocity;
            if (v[axis] * (me.transform.position[axis] - other.transform.position[axis]) >= 0) return;
            v[axis] = -v[axis];
            body.velocity = v;
        }

        static Vector3 Velocity(Collider c) => c.GetComponent<Rigidbody>() is { isKinematic: false } body ? body.velocity : Vector3.zero;
        static Vector3 Max(Vector3 a, Vector3 b) => new(Math.Max(a.x, b.x), Math.Max(a.y, b.y), Math.Max(a.z, b.z));
        static Vector3 Min(Vector3 a, Vector3 b) => new(Math.Min(a.x, b.x), Math.Min(a.y, b.y), Math.Min(a.z, b.z));
    }
}
