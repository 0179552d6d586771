// Engine stand-in: plain physics of UnityEngine (rigidbodies, box/sphere colliders, contacts,
// raycasts) and the navigation agent, only the members the game calls.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }
    [Flags] public enum RigidbodyConstraints { None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64, FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126 }
    public enum RigidbodyInterpolation { None, Interpolate, Extrapolate }
    public enum CollisionDetectionMode { Discrete, Continuous, ContinuousDynamic }

    public class Rigidbody : Component
    {
        public Vector3 velocity, angularVelocity, centerOfMass;
        public float mass = 1f, drag, angularDrag = 0.05f, maxAngularVelocity = 7f;
        public bool useGravity = true, isKinematic, freezeRotation, detectCollisions = true;
        public RigidbodyConstraints constraints;
        public RigidbodyInterpolation interpolation;
        public CollisionDetectionMode collisionDetectionMode;
        internal Vector3 force, lastPosition, movedVelocity;
        internal bool placed;

        public void AddForce(Vector3 f) { AddForce(f, ForceMode.Force); }
        public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z), ForceMode.Force); }
        public void AddForce(Vector3 f, ForceMode mode)
        {
            if (isKinematic) return;
            switch (mode)
            {
                case ForceMode.Force: force += f / mass; break;
                case ForceMode.Acceleration: force += f; break;
                case ForceMode.Impulse: velocity += f / mass; break;
                default: velocity += f; break;
            }
        }
        public void AddRelativeForce(Vector3 f) { AddForce(transform.TransformDirection(f)); }
        public void AddRelativeForce(Vector3 f, ForceMode mode) { AddForce(transform.TransformDirection(f), mode); }
        /// <summary>
        /// Torque is divided by mass here, not by the inertia tensor as in Unity. In the overload
        /// below, Acceleration still divides by mass, whereas Unity's Acceleration mode ignores
        /// mass.
        /// </summary>
        public void AddTorque(Vector3 t) { if (!isKinematic) angularVelocity += t / mass * Time.fixedDeltaTime; }
        public void AddTorque(Vector3 t, ForceMode mode) { if (!isKinematic) angularVelocity += mode == ForceMode.Impulse || mode == ForceMode.VelocityChange ? t / (mode == ForceMode.Impulse ? mass : 1) : t / mass * Time.fixedDeltaTime; }
        public void AddTorque(float x, float y, float z) { AddTorque(new Vector3(x, y, z)); }
        public void AddRelativeTorque(Vector3 t) { AddTorque(transform.TransformDirection(t)); }
        /// <summary>
        /// The position is ignored here: the force goes through the centre of mass and adds no
        /// torque. In Unity, a point away from the centre of mass also turns the body.
        /// </summary>
        public void AddForceAtPosition(Vector3 f, Vector3 position) { AddForce(f); }
        public void AddForceAtPosition(Vector3 f, Vector3 position, ForceMode mode) { AddForce(f, mode); }
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius) { AddExplosionForce(explosionForce, explosionPosition, explosionRadius, 0f, ForceMode.Force); }
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier) { AddExplosionForce(explosionForce, explosionPosition, explosionRadius, upwardsModifier, ForceMode.Force); }
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier, ForceMode mode)
        {
            // the radius and fall-off count from the explosion itself; upwardsModifier only lowers the point the push comes from
            float dist = Vector3.Distance(transform.position, explosionPosition);
            if (explosionRadius > 0 && dist > explosionRadius) return;
            float falloff = explosionRadius > 0 ? 1f - dist / explosionRadius : 1f;
            Vector3 d = transform.position - (explosionPosition - Vector3.up * upwardsModifier);
            AddForce((d.sqrMagnitude > 0 ? d.normalized : Vector3.up) * explosionForce * falloff, mode);
        }
        /// <summary>
        /// The transform moves at once here, unlike Unity, where MovePosition and MoveRotation take
        /// effect at the next physics step.
        /// </summary>
        public void MovePosition(Vector3 p) { transform.position = p; }
        public void MoveRotation(Quaternion r) { transform.rotation = r; }
        public void Sleep() { velocity = angularVelocity = Vector3.zero; }
        public void WakeUp() { }
        public Vector3 position { get { return transform.position; } set { transform.position = value; } }
        public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }

        internal void Integrate(float dt)
        {
            Vector3 now = transform.position;
            movedVelocity = placed ? (now - lastPosition) / dt : Vector3.zero;
            if (!isKinematic)
            {
                if (useGravity) velocity += Physics.gravity * dt;
                ConstantForce cf = GetComponent<ConstantForce>();
                // Only force and relativeForce are applied; torque and relativeTorque are ignored,
                // unlike Unity's ConstantForce, which also spins the body.
                if (cf && cf.enabled) force += (cf.force + transform.TransformDirection(cf.relativeForce)) / mass;
                velocity += force * dt;
                velocity *= Mathf.Clamp01(1f - drag * dt);
                if ((constraints & RigidbodyConstraints.FreezePositionX) != 0) velocity.x = 0;
                if ((constraints & RigidbodyConstraints.FreezePositionY) != 0) velocity.y = 0;
                if ((constraints & RigidbodyConstraints.FreezePositionZ) != 0) velocity.z = 0;
                transform.position = now + velocity * dt;
                // maxAngularVelocity is never applied here, whereas Unity clamps the spin to it.
                angularVelocity *= Mathf.Clamp01(1f - angularDrag * dt);
                // Any one rotation flag stops all rotation here, unlike Unity, which freezes only
                // the named axes.
                if (!freezeRotation && (constraints & RigidbodyConstraints.FreezeRotation) == 0 && angularVelocity.sqrMagnitude > 0)
                    transform.rotation = Quaternion.AngleAxis(angularVelocity.magnitude * dt * Mathf.Rad2Deg, angularVelocity.normalized) * transform.rotation;
            }
            force = Vector3.zero;
        }
        /// <summary>The velocity a contact sees: the body's own, or how fast a script moved it.</summary>
        internal Vector3 ContactVelocity { get { return velocity.sqrMagnitude > movedVelocity.sqrMagnitude ? velocity : movedVelocity; } }
    }

    public class PhysicMaterial : Object { public float dynamicFriction, staticFriction, bounciness; }

    public class Collider : Component
    {
        bool isEnabled = true;
        public bool enabled { get { return isEnabled; } set { isEnabled = value; } }
        public bool isTrigger;
        public PhysicMaterial material, sharedMaterial;
        public Rigidbody attachedRigidbody
        {
            get { for (Transform t = transform; t != null; t = t.parent) { Rigidbody r = t.GetComponent<Rigidbody>(); if (r) return r; } return null; }
        }
        /// <summary>The collider as a box in world space: centre, half extents along its own axes.</summary>
        internal virtual void Shape(out Vector3 center, out Vector3 half, out Quaternion rot)
        {
            center = transform.position; rot = transform.rotation; half = Abs(transform.lossyScale) * 0.5f;
        }
        internal static Vector3 Abs(Vector3 v) { return new Vector3(Mathf.Abs(v.x), Mathf.Abs(v.y), Mathf.Abs(v.z)); }
        internal virtual bool IsSphere { get { return false; } }
        public Bounds bounds
        {
            get
            {
                Shape(out Vector3 c, out Vector3 h, out Quaternion r);
                if (IsSphere) return new Bounds(c, h * 2);
                Vector3 ex = Abs(r * new Vector3(h.x, 0, 0)) + Abs(r * new Vector3(0, h.y, 0)) + Abs(r * new Vector3(0, 0, h.z));
                return new Bounds(c, ex * 2);
            }
        }
        /// <summary>Distance along the ray to this collider's surface, or -1.</summary>
        internal float Cast(Ray ray, out Vector3 normal)
        {
            Shape(out Vector3 c, out Vector3 h, out Quaternion r);
            normal = Vector3.up;
            if (IsSphere)
            {
                Vector3 oc = ray.origin - c;
                float b = Vector3.Dot(oc, ray.direction), cc = oc.sqrMagnitude - h.x * h.x, disc = b * b - cc;
                if (disc < 0) return -1;
                float t = -b - Mathf.Sqrt(disc);
                if (t < 0) return -1;
                normal = (ray.GetPoint(t) - c).normalized;
                return t;
            }
            Quaternion inv = Quaternion.Inverse(r);
            Vector3 o = inv * (ray.origin - c), d = inv * ray.direction;
            float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity; int axis = 0; float sign = 1;
            for (int i = 0; i < 3; i++)
            {
                if (Mathf.Abs(d[i]) < 1e-8f) { if (Mathf.Abs(o[i]) > h[i]) return -1; continue; }
                float t1 = (-h[i] - o[i]) / d[i], t2 = (h[i] - o[i]) / d[i];
                float s = -1;
                if (t1 > t2) { float x = t1; t1 = t2; t2 = x; s = 1; }
                if (t1 > tmin) { tmin = t1; axis = i; sign = s; }
                tmax = Mathf.Min(tmax, t2);
                if (tmin > tmax) return -1;
            }
            if (tmin < 0) return -1;
            Vector3 n = Vector3.zero; n[axis] = sign;
            normal = r * n;
            return tmin;
        }
    }
    public class BoxCollider : Collider
    {
        public Vector3 center, size = Vector3.one;
        internal override void Shape(out Vector3 c, out Vector3 half, out Quaternion rot)
        {
            c = transform.TransformPoint(center); rot = transform.rotation; half = Abs(Vector3.Scale(size, transform.lossyScale)) * 0.5f;
        }
    }
    public class SphereCollider : Collider
    {
        public Vector3 center; public float radius = 0.5f;
        internal override bool IsSphere { get { return true; } }
        internal override void Shape(out Vector3 c, out Vector3 half, out Quaternion rot)
        {
            Vector3 s = Abs(transform.lossyScale);
            c = transform.TransformPoint(center); rot = transform.rotation; half = Vector3.one * radius * Mathf.Max(s.x, Mathf.Max(s.y, s.z));
        }
    }
    /// <summary>
    /// Shaped as a box of size; radius and height are ignored, unlike Unity, whose capsule is built
    /// from them.
    /// </summary>
    public class CapsuleCollider : BoxCollider { public float radius = 0.5f, height = 2f; }
    /// <summary>
    /// Shaped as the transform's box, not from a mesh as in Unity.
    /// </summary>
    public class MeshCollider : Collider { public bool convex; }
    public class CharacterController : Collider
    {
        public bool isGrounded;
        /// <summary>
        /// SimpleMove keeps the vertical part and adds no gravity, and Move neither collides nor
        /// sets isGrounded. Unity's CharacterController does all of these.
        /// </summary>
        public void SimpleMove(Vector3 speed) { Move(speed * Time.deltaTime); }
        public void Move(Vector3 motion) { transform.position += motion; }
    }

    public struct WheelFrictionCurve { public float extremumSlip, extremumValue, asymptoteSlip, asymptoteValue, stiffness; }
    public struct WheelHit { public Collider collider; public Vector3 point, normal, forwardDir, sidewaysDir; public float force, forwardSlip, sidewaysSlip; }
    public class WheelCollider : Collider
    {
        /// <summary>
        /// rpm is never updated here and the suspension gives no spring force, unlike Unity, which
        /// computes both.
        /// </summary>
        public float motorTorque, brakeTorque, steerAngle, radius = 0.5f, suspensionDistance = 0.1f, mass = 1f, rpm;
        public Vector3 center;
        public WheelFrictionCurve forwardFriction = new WheelFrictionCurve { extremumSlip = 0.4f, extremumValue = 1, asymptoteSlip = 0.8f, asymptoteValue = 0.5f, stiffness = 1 };
        public WheelFrictionCurve sidewaysFriction = new WheelFrictionCurve { extremumSlip = 0.2f, extremumValue = 1, asymptoteSlip = 0.5f, asymptoteValue = 0.75f, stiffness = 1 };
        public bool isGrounded { get { return GetGroundHit(out WheelHit h); } }
        internal override bool IsSphere { get { return true; } }
        internal override void Shape(out Vector3 c, out Vector3 half, out Quaternion rot)
        {
            c = transform.TransformPoint(center); rot = transform.rotation; half = Vector3.one * radius;
        }
        public bool GetGroundHit(out WheelHit hit)
        {
            hit = new WheelHit();
            Vector3 c = transform.TransformPoint(center);
            foreach (RaycastHit h in Physics.RaycastAll(c, -transform.up, radius + suspensionDistance + 0.05f))
            {
                if (h.collider == this || h.collider.attachedRigidbody != null && h.collider.attachedRigidbody == attachedRigidbody) continue;
                hit.collider = h.collider; hit.point = h.point; hit.normal = h.normal;
                hit.forwardDir = transform.forward; hit.sidewaysDir = transform.right;
                return true;
            }
            return false;
        }
        /// <summary>
        /// Plain tyres for a body on WheelColliders: each grounded wheel pushes along its heading by
        /// motorTorque / radius and brakes by brakeTorque / radius, neither beyond the grip of its share of
        /// the weight (times forward stiffness), and takes away its share of the sideways slide (times
        /// sideways stiffness). While grounded the body turns like a bicycle: forward speed times
        /// tan(steer angle) over the distance from the rear wheels to the steered ones.
        /// </summary>
        internal static void Drive(Rigidbody body, float dt)
        {
            WheelCollider[] wheels = body.GetComponentsInChildren<WheelCollider>().Where(w => w.enabled && w.attachedRigidbody == body).ToArray();
            WheelCollider[] grounded = wheels.Where(w => w.GetGroundHit(out WheelHit h)).ToArray();
            if (grounded.Length == 0) return;
            Transform t = body.transform;
            Vector3 up = t.up;
            float weight = body.mass * Physics.gravity.magnitude / wheels.Length;
            float rear = wheels.Min(w => t.InverseTransformPoint(w.transform.position).z);
            float yaw = 0; int front = 0;
            foreach (WheelCollider w in grounded)
            {
                Vector3 heading = Quaternion.AngleAxis(w.steerAngle, up) * w.transform.forward;
                heading = (heading - up * Vector3.Dot(heading, up)).normalized;
                float grip = weight * w.forwardFriction.stiffness, r = Mathf.Max(w.radius, 0.01f);
                body.AddForce(heading * Mathf.Clamp(w.motorTorque / r, -grip, grip));
                float along = Vector3.Dot(body.velocity, heading);
                float brake = Mathf.Min(Mathf.Abs(along), Mathf.Min(Mathf.Abs(w.brakeTorque) / r, grip) / body.mass * dt);
                body.velocity -= heading * (along < 0 ? -brake : brake);
                Vector3 side = Vector3.Cross(up, heading).normalized;
                body.velocity -= side * Vector3.Dot(body.velocity, side) * Mathf.Clamp01(w.sidewaysFriction.stiffness) / grounded.Length;
                float arm = t.InverseTransformPoint(w.transform.position).z - rear;
                if (arm > 0.1f) { yaw += Vector3.Dot(body.velocity, t.forward) * Mathf.Tan(w.steerAngle * Mathf.Deg2Rad) / arm; front++; }
            }
            if (front > 0) body.angularVelocity = body.angularVelocity - up * Vector3.Dot(body.angularVelocity, up) + up * (yaw / front);
        }
        /// <summary>
        /// The pose has no suspension travel and no spin about the axle, unlike Unity's
        /// GetWorldPose.
        /// </summary>
        public void GetWorldPose(out Vector3 pos, out Quaternion quat) { pos = transform.TransformPoint(center); quat = transform.rotation * Quaternion.Euler(0, steerAngle, 0); }
    }
    public class ConstantForce : Behaviour
    {
        public Vector3 force, relativeForce, torque, relativeTorque;
    }

    public struct ContactPoint { public Vector3 point, normal; public Collider thisCollider, otherCollider; }
    public class Collision
    {
        public Collider collider;
        public Rigidbody rigidbody;
        public Vector3 relativeVelocity;
        public ContactPoint[] contacts;
        public GameObject gameObject { get { return rigidbody ? rigidbody.gameObject : collider.gameObject; } }
        public Transform transform { get { return gameObject.transform; } }
    }
    public struct RaycastHit
    {
        public Vector3 point, normal;
        public float distance;
        public Collider collider;
        public Transform transform { get { return collider ? collider.transform : null; } }
        public Rigidbody rigidbody { get { return collider ? collider.attachedRigidbody : null; } }
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        public const int DefaultRaycastLayers = ~4;
        public const int IgnoreRaycastLayer = 4;
        static readonly HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        internal static void Reset() { ignored.Clear(); touching.Clear(); }

        public static void IgnoreCollision(Collider a, Collider b) { IgnoreCollision(a, b, true); }
        public static void IgnoreCollision(Collider a, Collider b, bool ignore)
        {
            if (ignore) { ignored.Add((a, b)); ignored.Add((b, a)); } else { ignored.Remove((a, b)); ignored.Remove((b, a)); }
        }

        static List<Collider> Colliders()
        {
            return Engine.SceneObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents(typeof(Collider)).Cast<Collider>())
                .Where(c => c.enabled).ToList();
        }

        internal static void Simulate(float dt)
        {
            var bodies = Engine.SceneObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents(typeof(Rigidbody)).Cast<Rigidbody>()).ToList();
            foreach (Rigidbody rb in bodies) { if (!rb.isKinematic) WheelCollider.Drive(rb, dt); rb.Integrate(dt); }
            List<Collider> cols = Colliders();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < cols.Count; i++)
                for (int j = i + 1; j < cols.Count; j++)
                {
                    Collider a = cols[i], b = cols[j];
                    Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
                    // A kinematic body touching a static collider or another kinematic body still
                    // gets OnCollision messages here. Unity sends them only when a non-kinematic
                    // rigidbody is involved. The layer collision settings are also not consulted
                    // here.
                    if (ra == null && rb == null || ra != null && ra == rb || ignored.Contains((a, b))) continue;
                    if (ra != null && !ra.detectCollisions || rb != null && !rb.detectCollisions) continue;
                    Bounds ba = a.bounds, bb = b.bounds;
                    if (!ba.Intersects(bb)) continue;
                    now.Add((a, b));
                    if (!a.isTrigger && !b.isTrigger) Separate(a, ra, b, rb, ba, bb);
                }
            var before = touching;
            touching = now;
            foreach (var p in now)
                Notify(p.Item1, p.Item2, before.Contains(p) || before.Contains((p.Item2, p.Item1)) ? "Stay" : "Enter");
            foreach (var p in before)
                if (!now.Contains(p) && !now.Contains((p.Item2, p.Item1)) && !p.Item1.destroyed && !p.Item2.destroyed) Notify(p.Item1, p.Item2, "Exit");
            foreach (Rigidbody body in bodies) { body.lastPosition = body.transform.position; body.placed = true; }
        }

        static void Separate(Collider a, Rigidbody ra, Collider b, Rigidbody rb, Bounds ba, Bounds bb)
        {
            bool da = ra != null && !ra.isKinematic, db = rb != null && !rb.isKinematic;
            if (!da && !db) return;
            Vector3 d = bb.center - ba.center, overlap = ba.extents + bb.extents - Collider.Abs(d);
            int axis = overlap.x < overlap.y ? (overlap.x < overlap.z ? 0 : 2) : (overlap.y < overlap.z ? 1 : 2);
            Vector3 n = Vector3.zero; n[axis] = d[axis] >= 0 ? 1 : -1;
            float share = da && db ? 0.5f : 1f;
            if (da) { ra.transform.position -= n * overlap[axis] * share; if (Vector3.Dot(ra.velocity, n) > 0) ra.velocity -= n * Vector3.Dot(ra.velocity, n); }
            if (db) { rb.transform.position += n * overlap[axis] * share; if (Vector3.Dot(rb.velocity, n) < 0) rb.velocity -= n * Vector3.Dot(rb.velocity, n); }
        }

        static void Notify(Collider a, Collider b, string phase)
        {
            if (a.destroyed || b.destroyed) return;
            if (a.isTrigger || b.isTrigger)
            {
                Deliver(a, "OnTrigger" + phase, b);
                Deliver(b, "OnTrigger" + phase, a);
                return;
            }
            Deliver(a, "OnCollision" + phase, Contact(a, b));
            Deliver(b, "OnCollision" + phase, Contact(b, a));
        }
        static Collision Contact(Collider self, Collider other)
        {
            Rigidbody rs = self.attachedRigidbody, ro = other.attachedRigidbody;
            Vector3 vs = rs ? rs.ContactVelocity : Vector3.zero, vo = ro ? ro.ContactVelocity : Vector3.zero;
            Bounds bs = self.bounds, bo = other.bounds;
            Vector3 min = Vector3.Max(bs.min, bo.min), max = Vector3.Min(bs.max, bo.max);
            var cp = new ContactPoint { point = (min + max) * 0.5f, normal = (bs.center - bo.center).normalized, thisCollider = self, otherCollider = other };
            return new Collision { collider = other, rigidbody = ro, relativeVelocity = vo - vs, contacts = new[] { cp } };
        }
        static void Deliver(Collider self, string message, object arg)
        {
            Engine.Send(self.gameObject, message, arg, true);
            Rigidbody r = self.attachedRigidbody;
            if (r != null && r.gameObject != self.gameObject) Engine.Send(r.gameObject, message, arg, true);
        }

        public static bool Raycast(Vector3 origin, Vector3 direction) { return Raycast(origin, direction, out RaycastHit h, Mathf.Infinity, DefaultRaycastLayers); }
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance) { return Raycast(origin, direction, out RaycastHit h, maxDistance, DefaultRaycastLayers); }
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask) { return Raycast(origin, direction, out RaycastHit h, maxDistance, layerMask); }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit) { return Raycast(origin, direction, out hit, Mathf.Infinity, DefaultRaycastLayers); }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance) { return Raycast(origin, direction, out hit, maxDistance, DefaultRaycastLayers); }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance, int layerMask)
        {
            RaycastHit[] all = RaycastAll(origin, direction, maxDistance, layerMask);
            hit = all.FirstOrDefault();
            return all.Length > 0;
        }
        public static bool Raycast(Ray ray, out RaycastHit hit) { return Raycast(ray.origin, ray.direction, out hit, Mathf.Infinity, DefaultRaycastLayers); }
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance) { return Raycast(ray.origin, ray.direction, out hit, maxDistance, DefaultRaycastLayers); }
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance, int layerMask) { return Raycast(ray.origin, ray.direction, out hit, maxDistance, layerMask); }
        public static RaycastHit[] RaycastAll(Ray ray) { return RaycastAll(ray.origin, ray.direction, Mathf.Infinity, DefaultRaycastLayers); }
        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance) { return RaycastAll(origin, direction, maxDistance, DefaultRaycastLayers); }
        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance, int layerMask)
        {
            var ray = new Ray(origin, direction);
            var hits = new List<RaycastHit>();
            foreach (Collider c in Colliders())
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
                float t = c.Cast(ray, out Vector3 n);
                if (t >= 0 && t <= maxDistance) hits.Add(new RaycastHit { collider = c, distance = t, point = ray.GetPoint(t), normal = n });
            }
            return hits.OrderBy(h => h.distance).ToArray();
        }
        public static Collider[] OverlapSphere(Vector3 position, float radius) { return OverlapSphere(position, radius, ~0); }
        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask)
        {
            // Tests against each collider's world bounding box, so it can report colliders the
            // sphere misses. Unity tests the actual shapes.
            return Colliders().Where(c => (layerMask & (1 << c.gameObject.layer)) != 0 && c.bounds.SqrDistance(position) <= radius * radius).ToArray();
        }
    }

    public class NavMeshAgent : Behaviour, IUpdated
    {
        public int avoidancePriority = 50;
        public float speed = 3.5f, angularSpeed = 120f, acceleration = 8f, stoppingDistance, baseOffset, radius = 0.5f, height = 2f;
        public bool updatePosition = true, updateRotation = true, autoBraking = true, hasPath, isStopped;
        public Vector3 velocity, nextPosition;
        Vector3 dest;
        public Vector3 destination { get { return dest; } set { SetDestination(value); } }
        public bool SetDestination(Vector3 target) { dest = target; hasPath = true; return true; }
        /// <summary>
        /// Always on the mesh with no pending path. The agent walks straight toward the destination
        /// on the XZ plane, with no path finding, acceleration or baseOffset, unlike Unity's
        /// NavMeshAgent.
        /// </summary>
        public bool isOnNavMesh { get { return true; } }
        public bool pathPending { get { return false; } }
        public float remainingDistance { get { return hasPath ? Vector3.Distance(Flat(transform.position), Flat(dest)) : 0f; } }
        public Vector3 desiredVelocity
        {
            get { Vector3 d = Flat(dest) - Flat(transform.position); return hasPath && !isStopped && d.magnitude > stoppingDistance ? d.normalized * speed : Vector3.zero; }
        }
        static Vector3 Flat(Vector3 v) { return new Vector3(v.x, 0, v.z); }
        public void Stop() { isStopped = true; }
        public void Resume() { isStopped = false; }
        public void ResetPath() { hasPath = false; }
        public bool Warp(Vector3 p) { transform.position = p; return true; }
        void IUpdated.EngineUpdate()
        {
            if (!enabled) return;
            velocity = desiredVelocity;
            Vector3 step = Vector3.ClampMagnitude(velocity * Time.deltaTime, remainingDistance);
            nextPosition = transform.position + step;
            if (updatePosition) transform.position = nextPosition;
            // Rotation snaps to the velocity at once instead of turning at angularSpeed as in
            // Unity.
            if (updateRotation && velocity.sqrMagnitude > 0) transform.rotation = Quaternion.LookRotation(velocity);
        }
    }
    public class NavMeshObstacle : Behaviour { public bool carving; }
}
