// Stand-in for Unity's physics: no solver. Colliders are boxes (spheres and capsules as their
// boxes); Raycast hits the nearest enabled collider on the mask that it does not start inside;
// each physics step moves rigidbodies by their velocity and sends the trigger and collision
// messages of overlapping boxes.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Each collider's bounds is the world axis-aligned box around its local box, built by passing
    /// all eight corners through the transform. Queries take the colliders of active objects that
    /// are enabled and not destroyed, then filter them by layer bit and trigger setting. Simulate
    /// moves rigidbodies first and then pairs overlapping colliders where at least one side has a
    /// rigidbody or is a CharacterController. It compares this step's pairs with the previous
    /// step's to choose Enter, Stay or Exit. Each message goes to both colliders' objects and to
    /// their rigidbodies' objects.
    /// </summary>
    public enum QueryTriggerInteraction { UseGlobal, Ignore, Collide }
    public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }
    public enum RigidbodyInterpolation { None, Interpolate, Extrapolate }
    public enum CollisionDetectionMode { Discrete, Continuous, ContinuousDynamic }
    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotationX = 16,
        FreezeRotationY = 32, FreezeRotationZ = 64, FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
    }

    public partial class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        public PhysicMaterial material { get; set; }
        public Rigidbody attachedRigidbody => GetComponentInParent<Rigidbody>();
        /// <summary>The collider's box in local space (centre and size).</summary>
        internal virtual Bounds LocalBox => new Bounds(Vector3.zero, Vector3.one);
        public Bounds bounds
        {
            get
            {
                Bounds lb = LocalBox;
                var b = new Bounds(transform.TransformPoint(lb.center), Vector3.zero);
                for (int i = 0; i < 8; i++)
                {
                    var corner = lb.center + Vector3.Scale(lb.extents, new Vector3((i & 1) == 0 ? -1 : 1, (i & 2) == 0 ? -1 : 1, (i & 4) == 0 ? -1 : 1));
                    b.Encapsulate(transform.TransformPoint(corner));
                }
                return b;
            }
        }
        public Vector3 ClosestPoint(Vector3 p) { var b = bounds; return Vector3.Min(Vector3.Max(p, b.min), b.max); }
        public bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
        {
            hit = default;
            if (!bounds.IntersectRay(ray, out float d) || d > maxDistance) return false;
            // The normal here is simply the reverse of the ray direction; Unity gives the normal
            // of the surface that was hit.
            hit = new RaycastHit { point = ray.GetPoint(d), distance = d, normal = -ray.direction, m_Collider = this };
            return true;
        }
        internal bool Live => !m_Destroyed && enabled && gameObject != null && gameObject.activeInHierarchy;
    }

    public partial class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
        internal override Bounds LocalBox => new Bounds(center, size);
    }
    public partial class SphereCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        internal override Bounds LocalBox => new Bounds(center, Vector3.one * radius * 2f);
    }
    public partial class CapsuleCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
        public int direction { get; set; } = 1;
        internal override Bounds LocalBox
        {
            get { var s = Vector3.one * radius * 2f; s[direction] = Mathf.Max(height, radius * 2f); return new Bounds(center, s); }
        }
    }
    public partial class MeshCollider : Collider
    {
        public bool convex { get; set; }
        /// <summary>
        /// sharedMesh plays no part in the shape here: the collider keeps the unit box from
        /// Collider, whereas Unity collides against the mesh.
        /// </summary>
        public Mesh sharedMesh { get; set; }
    }
    public partial class PhysicMaterial : Object { }

    public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }
    public partial class CharacterController : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
        public float slopeLimit { get; set; } = 45f;
        public float stepOffset { get; set; } = 0.3f;
        public float skinWidth { get; set; } = 0.08f;
        public Vector3 velocity { get; private set; }
        /// <summary>
        /// Move never changes this here, so it stays true; Unity updates it from the contacts of
        /// the last Move.
        /// </summary>
        public bool isGrounded { get; private set; } = true;
        public bool detectCollisions { get; set; } = true;
        internal override Bounds LocalBox => new Bounds(center, new Vector3(radius * 2f, Mathf.Max(height, radius * 2f), radius * 2f));
        /// <summary>
        /// Motion passes through every collider here and the result is always None; Unity's Move
        /// slides along colliders and reports the sides it touched in the returned flags.
        /// </summary>
        public CollisionFlags Move(Vector3 motion)
        {
            transform.position += motion;
            velocity = Time.deltaTime > 0 ? motion / Time.deltaTime : Vector3.zero;
            return CollisionFlags.None;
        }
        /// <summary>
        /// No gravity is added here and the result is always true; Unity's SimpleMove applies
        /// gravity itself and returns whether the controller is grounded.
        /// </summary>
        public bool SimpleMove(Vector3 speed) { Move(new Vector3(speed.x, 0, speed.z) * Time.deltaTime); return true; }
    }

    public partial class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public Vector3 angularVelocity { get; set; }
        public bool isKinematic { get; set; }
        public bool useGravity { get; set; } = true;
        public bool detectCollisions { get; set; } = true;
        public float mass { get; set; } = 1f;
        public float drag { get; set; }
        public float angularDrag { get; set; } = 0.05f;
        public float maxAngularVelocity { get; set; } = 7f;
        public RigidbodyConstraints constraints { get; set; }
        public RigidbodyInterpolation interpolation { get; set; }
        public CollisionDetectionMode collisionDetectionMode { get; set; }
        public bool freezeRotation
        {
            get => (constraints & RigidbodyConstraints.FreezeRotation) == RigidbodyConstraints.FreezeRotation;
            set => constraints = value ? constraints | RigidbodyConstraints.FreezeRotation : constraints & ~RigidbodyConstraints.FreezeRotation;
        }
        public Vector3 position { get => transform.position; set => transform.position = value; }
        public Quaternion rotation { get => transform.rotation; set => transform.rotation = value; }
        public Vector3 centerOfMass { get; set; }
        public void AddForce(Vector3 force) => AddForce(force, ForceMode.Force);
        public void AddForce(Vector3 force, ForceMode mode)
        {
            if (isKinematic) return;
            switch (mode)
            {
                case ForceMode.Force: velocity += force / mass * Time.fixedDeltaTime; break;
                case ForceMode.Acceleration: velocity += force * Time.fixedDeltaTime; break;
                case ForceMode.Impulse: velocity += force / mass; break;
                default: velocity += force; break;
            }
        }
        public void AddForce(float x, float y, float z) => AddForce(new Vector3(x, y, z));
        public void AddRelativeForce(Vector3 force, ForceMode mode = ForceMode.Force) => AddForce(transform.TransformDirection(force), mode);
        public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force) { if (!isKinematic) angularVelocity += torque / mass * (mode == ForceMode.Force ? Time.fixedDeltaTime : 1f); }
        /// <summary>
        /// upwardsModifier is ignored here; Unity uses it to move the apparent origin of the
        /// explosion downwards so that bodies are lifted.
        /// </summary>
        public void AddExplosionForce(float force, Vector3 position, float radius, float upwardsModifier = 0f, ForceMode mode = ForceMode.Force)
        {
            Vector3 d = transform.position - position;
            if (d.magnitude <= radius) AddForce(d.normalized * force * (1f - d.magnitude / radius), mode);
        }
        public void MovePosition(Vector3 p) => transform.position = p;
        public void MoveRotation(Quaternion r) => transform.rotation = r;
        public void Sleep() { velocity = Vector3.zero; angularVelocity = Vector3.zero; }
        public void WakeUp() { }
        public bool IsSleeping() => velocity == Vector3.zero && angularVelocity == Vector3.zero;

        /// <summary>
        /// No gravity is added during integration, so useGravity and Physics.gravity do not change
        /// the motion here; Unity accelerates each body that has useGravity set by Physics.gravity
        /// on every physics step.
        /// </summary>
        internal void Integrate(float dt)
        {
            if (isKinematic || m_Destroyed || !gameObject.activeInHierarchy) return;
            Vector3 v = velocity;
            if ((constraints & RigidbodyConstraints.FreezePositionX) != 0) v.x = 0;
            if ((constraints & RigidbodyConstraints.FreezePositionY) != 0) v.y = 0;
            if ((constraints & RigidbodyConstraints.FreezePositionZ) != 0) v.z = 0;
            transform.position += v * dt;
            if (angularVelocity != Vector3.zero && (constraints & RigidbodyConstraints.FreezeRotation) != RigidbodyConstraints.FreezeRotation)
                transform.rotation = Quaternion.AngleAxis(angularVelocity.magnitude * Mathf.Rad2Deg * dt, angularVelocity) * transform.rotation;
            if (drag > 0) velocity *= Mathf.Clamp01(1f - drag * dt);
        }
    }

    public partial struct ContactPoint
    {
        public Vector3 point;
        public Vector3 normal;
        public Collider thisCollider;
        public Collider otherCollider;
    }

    public partial class Collision
    {
        internal Collider m_Collider;
        internal Collider m_Self;
        public Collider collider => m_Collider;
        public GameObject gameObject => m_Collider.gameObject;
        public Transform transform => m_Collider.transform;
        public Rigidbody rigidbody => m_Collider.attachedRigidbody;
        public Vector3 relativeVelocity => (m_Self.attachedRigidbody?.velocity ?? Vector3.zero) - (m_Collider.attachedRigidbody?.velocity ?? Vector3.zero);
        public ContactPoint[] contacts
        {
            get
            {
                // Only one contact is built here: the other collider's closest point to the centre
                // of this collider's box. Unity reports the actual contact points between the two
                // shapes.
                Vector3 p = m_Collider.ClosestPoint(m_Self.bounds.center);
                return new[] { new ContactPoint { point = p, normal = (m_Self.bounds.center - p).normalized, thisCollider = m_Self, otherCollider = m_Collider } };
            }
        }
    }

    public partial struct RaycastHit
    {
        internal Collider m_Collider;
        public Vector3 point;
        public Vector3 normal;
        public float distance;
        public Collider collider => m_Collider;
        public Transform transform => m_Collider?.transform;
        public Rigidbody rigidbody => m_Collider?.attachedRigidbody;
    }

    public partial struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask m) => m.value;
        public static implicit operator LayerMask(int i) => new LayerMask { value = i };
        static readonly string[] s_Names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };
        public static int NameToLayer(string layerName) => Array.IndexOf(s_Names, layerName);
        public static string LayerToName(int layer) => layer >= 0 && layer < s_Names.Length ? s_Names[layer] : "";
        public static int GetMask(params string[] layerNames) => layerNames.Select(NameToLayer).Where(l => l >= 0).Aggregate(0, (m, l) => m | (1 << l));
    }

    public static partial class Physics
    {
        public const int IgnoreRaycastLayer = 4;
        public const int DefaultRaycastLayers = -5;
        public const int AllLayers = -1;
        public static Vector3 gravity { get; set; } = new Vector3(0, -9.81f, 0);
        public static bool queriesHitTriggers { get; set; } = true;
        static HashSet<(int, int)> s_Ignored = new HashSet<(int, int)>();
        static Dictionary<(Collider, Collider), bool> s_Contacts = new Dictionary<(Collider, Collider), bool>();

        internal static void ResetAll() { s_Ignored.Clear(); s_Contacts.Clear(); }

        static (int, int) Key(Collider a, Collider b) => a.m_Id < b.m_Id ? (a.m_Id, b.m_Id) : (b.m_Id, a.m_Id);
        public static void IgnoreCollision(Collider a, Collider b) => IgnoreCollision(a, b, true);
        public static void IgnoreCollision(Collider a, Collider b, bool ignore)
        {
            if (a == null || b == null) return;
            if (ignore) s_Ignored.Add(Key(a, b)); else s_Ignored.Remove(Key(a, b));
        }
        public static bool GetIgnoreCollision(Collider a, Collider b) => s_Ignored.Contains(Key(a, b));

        static IEnumerable<Collider> LiveColliders() =>
            Engine.Live().Where(g => g.activeInHierarchy).SelectMany(g => g.m_Components.OfType<Collider>()).Where(c => c.Live).ToList();

        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
        {
            var hits = new List<RaycastHit>();
            bool triggers = queryTriggerInteraction == QueryTriggerInteraction.Collide || (queryTriggerInteraction == QueryTriggerInteraction.UseGlobal && queriesHitTriggers);
            foreach (var c in LiveColliders())
            {
                if (((1 << c.gameObject.layer) & layerMask) == 0) continue;
                if (c.isTrigger && !triggers) continue;
                // As in Unity, a collider the ray starts inside is not hit (the player's own body).
                if (c.bounds.Contains(ray.origin)) continue;
                if (c.Raycast(ray, out var h, maxDistance)) hits.Add(h);
            }
            return hits.OrderBy(h => h.distance).ToArray();
        }
        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
            => RaycastAll(new Ray(origin, direction), maxDistance, layerMask);

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
        {
            var hits = RaycastAll(ray, maxDistance, layerMask, queryTriggerInteraction);
            hitInfo = hits.FirstOrDefault();
            return hits.Length > 0;
        }
        public static bool Raycast(Ray ray, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
            => Raycast(ray, out _, maxDistance, layerMask);
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
            => Raycast(new Ray(origin, direction), out hitInfo, maxDistance, layerMask, queryTriggerInteraction);
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
            => Raycast(new Ray(origin, direction), out _, maxDistance, layerMask);
        public static bool Linecast(Vector3 start, Vector3 end, int layerMask = DefaultRaycastLayers)
            => Raycast(start, end - start, (end - start).magnitude, layerMask);
        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = AllLayers)
        {
            var probe = new Bounds(position, Vector3.one * radius * 2f);
            return LiveColliders().Where(c => ((1 << c.gameObject.layer) & layerMask) != 0 && c.bounds.Intersects(probe)).ToArray();
        }

        static bool HasBody(Collider c) => c is CharacterController || c.attachedRigidbody != null;

        /// <summary>One physics step: rigidbodies move, then Enter/Stay/Exit messages for overlapping boxes.</summary>
        internal static void Simulate(float dt)
        {
            foreach (var rb in Engine.Live().SelectMany(g => g.m_Components.OfType<Rigidbody>()).ToList()) rb.Integrate(dt);
            var cols = LiveColliders().ToList();
            var now = new Dictionary<(Collider, Collider), bool>();
            for (int i = 0; i < cols.Count; i++)
                for (int j = i + 1; j < cols.Count; j++)
                {
                    Collider a = cols[i], b = cols[j];
                    if (a.attachedRigidbody != null && a.attachedRigidbody == b.attachedRigidbody) continue;
                    if (!HasBody(a) && !HasBody(b)) continue;
                    if (s_Ignored.Contains(Key(a, b))) continue;
                    if (!a.bounds.Intersects(b.bounds)) continue;
                    now[(a, b)] = a.isTrigger || b.isTrigger;
                }
            foreach (var kv in now)
            {
                var (a, b) = kv.Key;
                bool entered = !s_Contacts.ContainsKey(kv.Key);
                if (kv.Value) Notify(a, b, entered ? "OnTriggerEnter" : "OnTriggerStay", true);
                else Notify(a, b, entered ? "OnCollisionEnter" : "OnCollisionStay", false);
            }
            foreach (var kv in s_Contacts)
            {
                if (now.ContainsKey(kv.Key)) continue;
                var (a, b) = kv.Key;
                if (!a.Live || !b.Live) continue;
                Notify(a, b, kv.Value ? "OnTriggerExit" : "OnCollisionExit", kv.Value);
            }
            s_Contacts = now;
        }

        static void Notify(Collider a, Collider b, string message, bool trigger)
        {
            Send(a, b, message, trigger);
            Send(b, a, message, trigger);
        }

        static void Send(Collider self, Collider other, string message, bool trigger)
        {
            object arg = trigger ? (object)other : new Collision { m_Collider = other, m_Self = self };
            var targets = new List<GameObject> { self.gameObject };
            var rb = self.attachedRigidbody;
            if (rb != null && rb.gameObject != self.gameObject) targets.Add(rb.gameObject);
            foreach (var go in targets)
                if (!go.m_Destroyed) Engine.SendMessage(go, message, arg);
        }
    }
}
