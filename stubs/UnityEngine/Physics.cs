// Stand-in for Unity's engine (UnityEngine): rigid bodies and colliders. One step a frame: gravity and forces move the
// bodies, a body's sphere is pushed out of the boxes of the mesh colliders it overlaps, and new contacts send
// OnCollisionEnter to both sides.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Rigid bodies here have no mass or drag. Collision is tested only between a body's
    /// SphereCollider and the MeshColliders on other game objects, each treated as its mesh bounds
    /// box. Two spheres, or two boxes, never collide. There is no Acceleration mode, unlike Unity.
    /// </summary>
    public enum ForceMode { Force, Impulse, VelocityChange }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
    }

    public class MeshCollider : Collider
    {
        public Mesh sharedMesh;
    }

    public class Mesh : Object
    {
        public Bounds bounds;
    }

    public class Collision
    {
        public Collider collider { get; internal set; }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool useGravity = true;
        public bool isKinematic;
        [NonSerialized] internal Vector3 force, angularVelocity;
        [NonSerialized] internal HashSet<Collider> contacts = new HashSet<Collider>();

        public void AddForce(Vector3 f, ForceMode mode = ForceMode.Force) { Apply(f, mode); }
        public void AddRelativeForce(Vector3 f, ForceMode mode = ForceMode.Force) { Apply(transform.rotation * f, mode); }
        /// <summary>
        /// The torque goes straight into the angular velocity, ignoring the mode and the body's
        /// inertia, unlike Unity, where Force mode adds torque over the physics step.
        /// </summary>
        public void AddRelativeTorque(Vector3 t, ForceMode mode = ForceMode.Force) { angularVelocity += transform.rotation * t; }

        /// <summary>
        /// Force is used as an acceleration, and Impulse as a direct velocity change, with no mass.
        /// Unity divides both by the body's mass, so the two agree only at Unity's default mass of
        /// 1.
        /// </summary>
        void Apply(Vector3 f, ForceMode mode)
        {
            if (mode == ForceMode.Force) force += f;
            else velocity += f;
        }
    }

    internal static class Physics
    {
        static readonly Vector3 gravity = new Vector3(0, -9.81f, 0);

        static bool On(Component c) { return !c.IsDead && c.gameObject.activeInHierarchy; }

        internal static void Step()
        {
            Engine.bodies.RemoveAll(b => b.IsDead);
            Engine.colliders.RemoveAll(c => c.IsDead);
            var events = new List<KeyValuePair<Collider, Collider>>();
            foreach (Rigidbody rb in Engine.bodies.ToArray())
            {
                if (!On(rb) || rb.isKinematic) { rb.force = Vector3.zero; continue; }
                float dt = Engine.FrameTime;
                if (rb.useGravity) rb.velocity += gravity * dt;
                rb.velocity += rb.force * dt;
                rb.force = Vector3.zero;
                Transform t = rb.transform;
                t.position += rb.velocity * dt;
                float w = rb.angularVelocity.magnitude;
                if (w > 0) t.rotation = Quaternion.AngleAxis(w * dt * 180 / (float)Math.PI, rb.angularVelocity) * t.rotation;

                SphereCollider sphere = rb.GetComponent<SphereCollider>();
                if (sphere == null || !sphere.enabled) continue;
                var now = new HashSet<Collider>();
                foreach (Collider c in Engine.colliders.ToArray())
                {
                    if (!(c is MeshCollider box) || !box.enabled || box.sharedMesh == null || !On(box) || box.gameObject == rb.gameObject) continue;
                    if (!PushOut(rb, sphere, box)) continue;
                    now.Add(box);
                    if (!rb.contacts.Contains(box)) events.Add(new KeyValuePair<Collider, Collider>(sphere, box));
                }
                rb.contacts = now;
            }
            foreach (var e in events)
            {
                Send(e.Key, e.Value);
                Send(e.Value, e.Key);
            }
        }

        static void Send(Collider self, Collider other)
        {
            if (!On(self)) return;
            foreach (Component c in self.gameObject.components.ToArray())
                if (c is MonoBehaviour b) Engine.Call(b, "OnCollisionEnter", new Collision { collider = other });
        }

        /// <summary>The box is the mesh's bounds in the collider's own transform space.</summary>
        static bool PushOut(Rigidbody rb, SphereCollider sphere, MeshCollider box)
        {
            Transform bt = box.transform, st = rb.transform;
            Vector3 s = bt.lossyScale, ss = st.lossyScale;
            float r = sphere.radius * Math.Max(Math.Abs(ss.x), Math.Max(Math.Abs(ss.y), Math.Abs(ss.z)));
            Vector3 c = bt.TransformPoint(box.sharedMesh.bounds.center);
            Vector3 e = box.sharedMesh.bounds.extents;
            Vector3[] axes = { bt.rotation * Vector3.right, bt.rotation * Vector3.up, bt.rotation * Vector3.forward };
            float[] half = { Math.Abs(e.x * s.x), Math.Abs(e.y * s.y), Math.Abs(e.z * s.z) };
            Vector3 p = st.position, d = p - c, closest = c;
            float[] l = new float[3];
            for (int i = 0; i < 3; i++)
            {
                l[i] = Vector3.Dot(d, axes[i]);
                closest += axes[i] * Math.Clamp(l[i], -half[i], half[i]);
            }
            Vector3 diff = p - closest;
            float dist = diff.magnitude;
            bool inside = Enumerable.Range(0, 3).All(i => Math.Abs(l[i]) <= half[i]);
            if (!inside && dist >= r) return false;
            Vector3 n;
            if (!inside)
            {
                n = diff / dist;
                p = closest + n * r;
            }
            else
            {
                int k = Enumerable.Range(0, 3).OrderBy(i => half[i] - Math.Abs(l[i])).First();
                n = axes[k] * (l[k] < 0 ? -1 : 1);
                p += n * (half[k] - Math.Abs(l[k]) + r);
            }
            st.position = p;
            float vn = Vector3.Dot(rb.velocity, n);
            if (vn < 0) rb.velocity -= n * vn;
            return true;
        }
    }
}
