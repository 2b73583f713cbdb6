// Stand-in for Unity's physics: axis-aligned boxes around objects, rigidbodies with gravity,
// push-out from static colliders, OnCollisionEnter, Raycast and CheckSphere. No rotation, no
// friction, no joints.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        internal virtual Vector3 Center => transform.position;
        internal virtual Vector3 Half => Vector3.zero;
        internal bool Solid => Half.x > 0 && Half.y > 0 && Half.z > 0;
        internal Vector3 Min => Center - Half;
        internal Vector3 Max => Center + Half;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
        Vector3 Scale => new Vector3(Math.Abs(transform.localScale.x), Math.Abs(transform.localScale.y), Math.Abs(transform.localScale.z));
        internal override Vector3 Center => transform.position + new Vector3(center.x * Scale.x, center.y * Scale.y, center.z * Scale.z);
        internal override Vector3 Half => new Vector3(size.x * Scale.x, size.y * Scale.y, size.z * Scale.z) / 2;
    }

    public class CharacterController : Collider
    {
        public float radius = 0.5f;
        public float height = 2;
        public Vector3 center;
        internal override Vector3 Center => transform.position + center;
        internal override Vector3 Half => new Vector3(radius, height / 2, radius);
        /// <summary>
        /// Moves straight by motion, with no collision, sliding or step handling, and returns
        /// nothing, whereas Unity's Move stops at colliders and returns CollisionFlags.
        /// </summary>
        public void Move(Vector3 motion) => transform.position = transform.position + motion;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1;
        public bool useGravity = true;
        /// <summary>
        /// The change of velocity is applied at once, using a fixed 0.02 step whatever dt Step
        /// later gets, unlike Unity, which applies the force during its next physics step.
        /// </summary>
        public void AddForce(Vector3 force) => velocity += force / mass * 0.02f;
    }

    public class Collision
    {
        public GameObject gameObject { get; internal set; }
    }

    public static class Physics
    {
        internal static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        static bool Overlap(Collider a, Collider b) => a.Solid && b.Solid && Overlap(a.Min, a.Max, b.Min, b.Max);

        static bool Overlap(Vector3 aMin, Vector3 aMax, Vector3 bMin, Vector3 bMax) =>
            aMin.x < bMax.x && bMin.x < aMax.x && aMin.y < bMax.y && bMin.y < aMax.y && aMin.z < bMax.z && bMin.z < aMax.z;

        /// <summary>
        /// Character controllers count as movers here, so their overlaps send OnCollisionEnter; in
        /// Unity a CharacterController never sends OnCollisionEnter and reports contacts through
        /// OnControllerColliderHit.
        /// </summary>
        static bool Moves(Collider c) => c is CharacterController || c.rigidbody;

        internal static void Step(float dt)
        {
            foreach (var body in Engine.Live<Rigidbody>())
            {
                if (body.useGravity) body.velocity.y -= 9.81f * dt;
                body.transform.position = body.transform.position + body.velocity * dt;
            }
            var colliders = Engine.Live<Collider>().Where(c => c.Solid).ToList();
            var boxes = colliders.Select(c => (min: c.Min, max: c.Max, moves: Moves(c), root: c.transform.root)).ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    var (a, b) = (boxes[i], boxes[j]);
                    if ((a.moves || b.moves) && Overlap(a.min, a.max, b.min, b.max) && !ReferenceEquals(a.root, b.root))
                        now.Add((colliders[i], colliders[j]));
                }
            foreach (var (a, b) in now.Where(p => !touching.Contains(p)).ToList())
            {
                Engine.SendTo(a.gameObject, "OnCollisionEnter", new Collision { gameObject = b.gameObject });
                Engine.SendTo(b.gameObject, "OnCollisionEnter", new Collision { gameObject = a.gameObject });
            }
            touching.Clear();
            touching.UnionWith(now);
            foreach (var (a, b) in now)
            {
                if (a.rigidbody && !Moves(b)) PushOut(a, b);
                else if (b.rigidbody && !Moves(a)) PushOut(b, a);
            }
        }

        static void PushOut(Collider body, Collider wall)
        {
            if (!Overlap(body, wall)) return;
            float[] depth = new float[3], sign = new float[3];
            for (int axis = 0; axis < 3; axis++)
            {
                float up = Get(wall.Max, axis) - Get(body.Min, axis), downwards = Get(body.Max, axis) - Get(wall.Min, axis);
                depth[axis] = Math.Min(up, downwards);
                sign[axis] = up < downwards ? 1 : -1;
            }
            int k = Array.IndexOf(depth, depth.Min());
            Vector3 push = Vector3.zero, v = body.rigidbody.velocity;
            if (k == 0) { push.x = depth[0] * sign[0]; v.x = 0; }
            if (k == 1) { push.y = depth[1] * sign[1]; v.y = 0; }
            if (k == 2) { push.z = depth[2] * sign[2]; v.z = 0; }
            body.transform.position = body.transform.position + push;
            body.rigidbody.velocity = v;
        }

        static float Get(Vector3 v, int axis) => axis == 0 ? v.x : axis == 1 ? v.y : v.z;

        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
        {
            hit = default;
            float best = maxDistance;
            foreach (var c in Engine.Live<Collider>().Where(c => c.Solid))
            {
                // near starts at 0, so a ray whose origin lies inside a box hits it at distance 0,
                // whereas Unity's Raycast ignores colliders that contain the ray's origin.
                float near = 0, far = float.PositiveInfinity;
                for (int axis = 0; axis < 3 && near <= far; axis++)
                {
                    float o = Get(ray.origin, axis), d = Get(ray.direction, axis), lo = Get(c.Min, axis), hi = Get(c.Max, axis);
                    if (Math.Abs(d) < 1e-8f) { if (o < lo || o > hi) near = float.PositiveInfinity; continue; }
                    float t1 = (lo - o) / d, t2 = (hi - o) / d;
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (near <= far && near < best)
                {
                    best = near;
                    hit = new RaycastHit { point = ray.origin + ray.direction * near, distance = near, collider = c };
                }
            }
            return hit.collider;
        }

        public static bool CheckSphere(Vector3 position, float radius) =>
            Engine.Live<Collider>().Where(c => c.Solid).Any(c =>
            {
                Vector3 lo = c.Min, hi = c.Max;
                var closest = new Vector3(Mathf.Clamp(position.x, lo.x, hi.x), Mathf.Clamp(position.y, lo.y, hi.y), Mathf.Clamp(position.z, lo.z, hi.z));
                return Vector3.Distance(closest, position) <= radius;
            });
    }
}
