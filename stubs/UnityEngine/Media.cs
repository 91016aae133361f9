// Stand-in for Unity's audio, legacy Animation, Animator, ParticleSystem, Cloth and NavMeshAgent:
// they keep state and let time pass (a clip plays for its length, an animation state's time
// moves, a particle system whose stop action is Disable deactivates its object when it has played
// through, an agent walks straight to its destination at its speed); no sound or pose is made.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public partial class AudioClip : Object
    {
        public float length { get; internal set; }
        public int samples { get; internal set; }
        public int frequency { get; internal set; } = 44100;
        public int channels { get; internal set; } = 1;
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
            => new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency, length = (float)lengthSamples / frequency };
    }

    public partial class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
        public static bool pause { get; set; }
    }

    public partial class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }
        public bool mute { get; set; }
        public bool playOnAwake { get; set; } = true;
        public float spatialBlend { get; set; }
        public float minDistance { get; set; } = 1f;
        public float maxDistance { get; set; } = 500f;
        public int priority { get; set; } = 128;
        public bool ignoreListenerPause { get; set; }
        public bool isPlaying { get; private set; }
        public float time { get; set; }
        bool m_Paused;
        /// <summary>Clips started with PlayOneShot, newest last (for the host to read).</summary>
        public List<AudioClip> oneShots { get; } = new List<AudioClip>();

        internal override void EngineEnable() { if (playOnAwake && clip != null) Play(); }
        internal override void EngineDisable() => Stop();
        internal override bool Ticks => true;
        internal override void EngineTick(float dt)
        {
            if (!isPlaying || m_Paused || clip == null) return;
            time += dt * Mathf.Abs(pitch);
            if (time >= clip.length)
            {
                if (loop && clip.length > 0f) time %= clip.length;
                else { isPlaying = false; time = 0f; }
            }
        }
        /// <summary>Restarts a playing source; a stopped or paused one starts at the time set meanwhile.</summary>
        public void Play() { if (!isActiveAndEnabled) return; if (isPlaying) time = 0f; isPlaying = clip != null; m_Paused = false; }
        /// <summary>
        /// The delay is ignored here and playback starts at once, unlike Unity, which starts the
        /// clip only after the given delay.
        /// </summary>
        public void Play(ulong delay) => Play();
        /// <summary>
        /// The delay in seconds is ignored and playback starts at once, unlike Unity, which waits
        /// that long before playing.
        /// </summary>
        public void PlayDelayed(float delay) => Play();
        public void PlayOneShot(AudioClip c) => PlayOneShot(c, 1f);
        /// <summary>
        /// The volume scale is ignored and no sound is mixed; the clip is only recorded in
        /// oneShots.
        /// </summary>
        public void PlayOneShot(AudioClip c, float volumeScale) { if (c != null && isActiveAndEnabled) oneShots.Add(c); }
        public void Stop() { isPlaying = false; m_Paused = false; time = 0f; }
        public void Pause() { m_Paused = true; isPlaying = false; }
        public void UnPause() { if (m_Paused && clip != null) { m_Paused = false; isPlaying = true; } }
        /// <summary>
        /// This stub plays nothing and leaves no object behind, unlike Unity, which creates a
        /// temporary GameObject with an AudioSource that plays the clip at the position and then
        /// destroys itself.
        /// </summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { }
    }

    public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
    public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
    public enum QueueMode { CompleteOthers = 0, PlayNow = 2 }
    public enum AnimationBlendMode { Blend, Additive }

    public partial class AnimationClip : Object
    {
        public float length { get; set; } = 1f;
        public float frameRate { get; set; } = 30f;
        public WrapMode wrapMode { get; set; }
        public bool legacy { get; set; } = true;
    }

    public partial class AnimationState
    {
        internal Animation m_Owner;
        public string name { get; set; }
        public AnimationClip clip { get; internal set; }
        public bool enabled { get; set; }
        public float time { get; set; }
        public float speed { get; set; } = 1f;
        public float weight { get; set; }
        public int layer { get; set; }
        public WrapMode wrapMode { get; set; }
        public AnimationBlendMode blendMode { get; set; }
        public float length => clip != null ? clip.length : 0f;
        public float normalizedTime { get => length > 0 ? time / length : 0f; set => time = value * length; }
        public float normalizedSpeed { get => length > 0 ? speed / length : 0f; set => speed = value * length; }
    }

    /// <summary>Legacy animation: clips by name; a playing state's time moves with the frames.</summary>
    public partial class Animation : Behaviour, IEnumerable
    {
        List<AnimationState> m_States = new List<AnimationState>();
        public AnimationClip clip { get; set; }
        public bool playAutomatically { get; set; } = true;
        public WrapMode wrapMode { get; set; }
        public bool animatePhysics { get; set; }
        public bool isPlaying => m_States.Any(s => s.enabled);
        public AnimationState this[string name] => m_States.FirstOrDefault(s => s.name == name);
        public IEnumerator GetEnumerator() => m_States.ToList().GetEnumerator();
        public int GetClipCount() => m_States.Count;
        public void AddClip(AnimationClip clip, string newName)
        {
            m_States.RemoveAll(s => s.name == newName);
            m_States.Add(new AnimationState { m_Owner = this, name = newName, clip = clip, wrapMode = clip.wrapMode });
            if (this.clip == null) this.clip = clip;
        }
        public void RemoveClip(string clipName) => m_States.RemoveAll(s => s.name == clipName);
        public AnimationClip GetClip(string name) => this[name]?.clip;
        AnimationState StateOf(string name)
        {
            var s = this[name];
            if (s == null && clip != null && clip.name == name) { AddClip(clip, name); s = this[name]; }
            return s;
        }
        public bool Play() => clip != null && Play(clip.name);
        public bool Play(PlayMode mode) => Play();
        public bool Play(string animation) => Play(animation, PlayMode.StopSameLayer);
        public bool Play(string animation, PlayMode mode)
        {
            var s = StateOf(animation);
            if (s == null) { Debug.LogWarning("The animation state " + animation + " could not be played because it couldn't be found!"); return false; }
            foreach (var o in m_States) if (o != s && (mode == PlayMode.StopAll || o.layer == s.layer)) { o.enabled = false; o.time = 0f; }
            if (!s.enabled) s.time = s.speed < 0f ? s.length : 0f;
            s.enabled = true; s.weight = 1f;
            return true;
        }
        public void CrossFade(string animation) => Play(animation);
        public void CrossFade(string animation, float fadeLength) => Play(animation);
        public void CrossFade(string animation, float fadeLength, PlayMode mode) => Play(animation, mode);
        public void Blend(string animation, float targetWeight = 1f, float fadeLength = 0.3f) { var s = StateOf(animation); if (s != null) { s.enabled = true; s.weight = targetWeight; } }
        public AnimationState CrossFadeQueued(string animation, float fadeLength = 0.3f, QueueMode queue = QueueMode.CompleteOthers) => PlayQueued(animation, queue);
        public AnimationState PlayQueued(string animation, QueueMode queue = QueueMode.CompleteOthers) { Play(animation); return this[animation]; }
        public void Stop() { foreach (var s in m_States) { s.enabled = false; s.time = 0f; } }
        public void Stop(string name) { var s = this[name]; if (s != null) { s.enabled = false; s.time = 0f; } }
        public void Rewind() { foreach (var s in m_States) s.time = 0f; }
        public void Rewind(string name) { var s = this[name]; if (s != null) s.time = 0f; }
        public void Sample() { }
        public bool IsPlaying(string name) => this[name]?.enabled ?? false;

        internal override void EngineEnable() { if (playAutomatically && clip != null && !isPlaying) Play(); }
        internal override bool Ticks => true;
        internal override void EngineTick(float dt)
        {
            foreach (var s in m_States.Where(x => x.enabled).ToList())
            {
                s.time += dt * s.speed;
                WrapMode w = s.wrapMode == WrapMode.Default ? wrapMode : s.wrapMode;
                bool past = s.speed >= 0f ? s.time >= s.length : s.time <= 0f;
                if (!past) continue;
                if (w == WrapMode.Loop || w == WrapMode.PingPong) s.time = s.length > 0 ? Mathf.Repeat(s.time, s.length) : 0f;
                else if (w == WrapMode.ClampForever) s.time = Mathf.Clamp(s.time, 0f, s.length);
                else { s.enabled = false; s.time = 0f; }
            }
        }
    }

    public partial class RuntimeAnimatorController : Object
    {
        public AnimationClip[] animationClips { get; set; } = new AnimationClip[0];
    }

    public partial struct AnimatorStateInfo
    {
        internal string m_Name;
        internal float m_Time;
        internal float m_Length;
        public bool IsName(string name) => m_Name == name || (m_Name != null && m_Name.EndsWith("." + name));
        public float normalizedTime => m_Length > 0 ? m_Time / m_Length : 0f;
        public float length => m_Length;
        public int shortNameHash => Animator.StringToHash(m_Name ?? "");
        public int fullPathHash => Animator.StringToHash(m_Name ?? "");
        /// <summary>
        /// This is always false here, unlike Unity, where it reports whether the current state's
        /// motion loops.
        /// </summary>
        public bool loop => false;
    }

    /// <summary>
    /// Keeps parameters; the current state is the one last played, or the first state whose
    /// bool condition (added with AddStateCondition by the host) holds. Its time moves with frames.
    /// </summary>
    public partial class Animator : Behaviour
    {
        Dictionary<string, object> m_Params = new Dictionary<string, object>();
        List<(string state, string param, float length)> m_Conditions = new List<(string, string, float)>();
        string m_State = "";
        float m_StateTime;
        float m_StateLength = 1f;
        public float speed { get; set; } = 1f;
        public bool applyRootMotion { get; set; }
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public Vector3 deltaPosition { get; internal set; }
        public Quaternion deltaRotation { get; internal set; } = Quaternion.identity;
        public Avatar avatar { get; set; }
        /// <summary>
        /// The id comes from string.GetHashCode. In Unity a name always gives the same id, but on
        /// .NET Core this hash can differ from one process to the next, so ids must not be stored
        /// between runs.
        /// </summary>
        public static int StringToHash(string name) => name.GetHashCode();

        /// <summary>For the host: the state is entered while the bool parameter is true.</summary>
        public void AddStateCondition(string state, string boolParameter, float length)
            => m_Conditions.Add((state, boolParameter, length));

        public void SetBool(string name, bool v) { m_Params[name] = v; Evaluate(); }
        public bool GetBool(string name) => m_Params.TryGetValue(name, out var v) && v is bool b && b;
        public void SetFloat(string name, float v) => m_Params[name] = v;
        public void SetFloat(string name, float v, float dampTime, float deltaTime)
        {
            float cur = GetFloat(name);
            m_Params[name] = dampTime <= 0f ? v : Mathf.Lerp(cur, v, deltaTime / dampTime);
        }
        public float GetFloat(string name) => m_Params.TryGetValue(name, out var v) && v is float f ? f : 0f;
        public void SetInteger(string name, int v) => m_Params[name] = v;
        public int GetInteger(string name) => m_Params.TryGetValue(name, out var v) && v is int i ? i : 0;
        /// <summary>
        /// The trigger stays true until ResetTrigger and does not re-run the state conditions,
        /// unlike Unity, where a transition that consumes a trigger resets it.
        /// </summary>
        public void SetTrigger(string name) => m_Params[name] = true;
        public void ResetTrigger(string name) => m_Params.Remove(name);
        public void Play(string stateName) => Play(stateName, 0, 0f);
        public void Play(string stateName, int layer) => Play(stateName, layer, 0f);
        public void Play(string stateName, int layer, float normalizedTime) { Enter(stateName, 1f); m_StateTime = normalizedTime * m_StateLength; }
        public void CrossFade(string stateName, float transitionDuration) => Play(stateName);
        public void CrossFade(string stateName, float transitionDuration, int layer) => Play(stateName, layer);
        public void CrossFadeInFixedTime(string stateName, float transitionDuration) => Play(stateName);
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) => new AnimatorStateInfo { m_Name = m_State, m_Time = m_StateTime, m_Length = m_StateLength };
        public void Rebind() { m_Params.Clear(); m_State = ""; m_StateTime = 0f; }

        void Enter(string state, float length)
        {
            if (m_State == state) return;
            m_State = state; m_StateTime = 0f; m_StateLength = length;
        }
        void Evaluate()
        {
            foreach (var c in m_Conditions)
                if (GetBool(c.param)) { Enter(c.state, c.length); return; }
            if (m_Conditions.Any(c => c.state == m_State)) Enter("", 1f);
        }
        internal override bool Ticks => true;
        internal override void EngineTick(float dt) { m_StateTime += dt * speed; }
    }
    public partial class Avatar : Object { }

    public enum ParticleSystemStopAction { None, Disable }

    public partial class ParticleSystem : Component
    {
        public partial struct MinMaxCurve
        {
            public float constant;
            public MinMaxCurve(float c) { constant = c; }
            public static implicit operator MinMaxCurve(float c) => new MinMaxCurve(c);
        }
        public partial struct MinMaxGradient
        {
            public Color color;
            public MinMaxGradient(Color c) { color = c; }
            public static implicit operator MinMaxGradient(Color c) => new MinMaxGradient(c);
        }
        public partial struct MainModule
        {
            internal ParticleSystem m_Owner;
            public float duration { get => m_Owner.m_Duration; set => m_Owner.m_Duration = value; }
            public bool loop { get => m_Owner.loop; set => m_Owner.loop = value; }
            public MinMaxGradient startColor { get => m_Owner.startColor; set => m_Owner.startColor = value.color; }
            public MinMaxCurve startSize { get => m_Owner.startSize; set => m_Owner.startSize = value.constant; }
            public MinMaxCurve startLifetime { get => m_Owner.startLifetime; set => m_Owner.startLifetime = value.constant; }
            public MinMaxCurve startSpeed { get => m_Owner.startSpeed; set => m_Owner.startSpeed = value.constant; }
            public float simulationSpeed { get => m_Owner.playbackSpeed; set => m_Owner.playbackSpeed = value; }
            public ParticleSystemStopAction stopAction { get => m_Owner.m_StopAction; set => m_Owner.m_StopAction = value; }
        }
        public partial struct EmissionModule
        {
            internal ParticleSystem m_Owner;
            public bool enabled { get => m_Owner.m_Emission; set => m_Owner.m_Emission = value; }
            public MinMaxCurve rateOverTime { get => m_Owner.emissionRate; set => m_Owner.emissionRate = value.constant; }
        }

        internal float m_Duration = 5f;
        internal bool m_Emission = true;
        internal ParticleSystemStopAction m_StopAction;
        public bool loop { get; set; } = true;
        public bool playOnAwake { get; set; } = true;
        public Color startColor { get; set; } = Color.white;
        public float startSize { get; set; } = 1f;
        public float startLifetime { get; set; } = 5f;
        public float startSpeed { get; set; } = 5f;
        public float emissionRate { get; set; } = 10f;
        public float playbackSpeed { get; set; } = 1f;
        public float duration => m_Duration;
        public float time { get; set; }
        public bool isPlaying { get; private set; }
        public bool isPaused { get; private set; }
        public bool isStopped => !isPlaying && !isPaused;
        public bool isEmitting => isPlaying && m_Emission;
        public int particleCount { get; private set; }
        public MainModule main => new MainModule { m_Owner = this };
        public EmissionModule emission => new EmissionModule { m_Owner = this };
        public bool enableEmission { get => m_Emission; set => m_Emission = value; }

        public void Play() => Play(true);
        public void Play(bool withChildren)
        {
            isPlaying = true; isPaused = false;
            if (withChildren) foreach (var c in GetComponentsInChildren<ParticleSystem>()) if (c != this) c.Play(false);
        }
        public void Stop() => Stop(true);
        public void Stop(bool withChildren)
        {
            isPlaying = false; isPaused = false; time = 0f;
            if (withChildren) foreach (var c in GetComponentsInChildren<ParticleSystem>()) if (c != this) c.Stop(false);
        }
        public void Pause() { isPaused = true; isPlaying = false; }
        public void Clear() { particleCount = 0; }
        public void Emit(int count) { particleCount += count; }
        internal override void EngineEnable() { if (playOnAwake) Play(false); }
        internal override bool Ticks => true;
        internal override void EngineTick(float dt)
        {
            if (!isPlaying) return;
            time += dt * playbackSpeed;
            if (time >= m_Duration)
            {
                if (loop) time %= m_Duration;
                else { isPlaying = false; time = 0f; if (m_StopAction == ParticleSystemStopAction.Disable) gameObject.SetActive(false); }
            }
        }
    }

    public partial class Cloth : Component
    {
        public bool enabled { get; set; } = true;
        public Vector3 externalAcceleration { get; set; }
        public Vector3 randomAcceleration { get; set; }
        public CapsuleCollider[] capsuleColliders { get; set; } = new CapsuleCollider[0];
        public ClothSphereColliderPair[] sphereColliders { get; set; } = new ClothSphereColliderPair[0];
    }
    public partial struct ClothSphereColliderPair
    {
        public SphereCollider first, second;
        public ClothSphereColliderPair(SphereCollider a) { first = a; second = null; }
        public ClothSphereColliderPair(SphereCollider a, SphereCollider b) { first = a; second = b; }
    }
}

namespace UnityEngine.AI
{
    public enum ObstacleAvoidanceType { NoObstacleAvoidance, LowQualityObstacleAvoidance, MedQualityObstacleAvoidance, GoodQualityObstacleAvoidance, HighQualityObstacleAvoidance }

    /// <summary>Walks its transform straight toward the destination at its speed (no mesh, no obstacles).</summary>
    public partial class NavMeshAgent : Behaviour
    {
        Vector3 m_Destination;
        public bool hasPath { get; private set; }
        public float speed { get; set; } = 3.5f;
        public float angularSpeed { get; set; } = 120f;
        public float acceleration { get; set; } = 8f;
        public float stoppingDistance { get; set; }
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
        public float baseOffset { get; set; }
        public bool updatePosition { get; set; } = true;
        public bool updateRotation { get; set; } = true;
        public bool autoBraking { get; set; } = true;
        public bool isStopped { get; set; }
        /// <summary>
        /// This is always false because no path is computed, unlike Unity, where it is true for the
        /// frames while a requested path is being calculated.
        /// </summary>
        public bool pathPending => false;
        /// <summary>
        /// This is always true here, unlike Unity, where an agent that is not placed on a NavMesh
        /// reports false.
        /// </summary>
        public bool isOnNavMesh => true;
        public Vector3 velocity { get; set; }
        public Vector3 desiredVelocity => hasPath && !isStopped && remainingDistance > stoppingDistance ? (m_Destination - transform.position).normalized * speed : Vector3.zero;
        /// <summary>
        /// Setting this value is ignored here, unlike Unity, where it moves the agent's simulated
        /// position.
        /// </summary>
        public Vector3 nextPosition { get => transform.position; set { } }
        public Vector3 steeringTarget => m_Destination;
        public ObstacleAvoidanceType obstacleAvoidanceType { get; set; }
        public Vector3 destination { get => m_Destination; set => SetDestination(value); }
        public float remainingDistance => hasPath ? Vector3.Distance(Flat(transform.position), Flat(m_Destination)) : 0f;
        static Vector3 Flat(Vector3 v) => new Vector3(v.x, 0f, v.z);
        /// <summary>
        /// This stub always accepts the target and reports success, unlike Unity, which returns
        /// false when the path request cannot be made, for example when the agent is off the
        /// NavMesh.
        /// </summary>
        public bool SetDestination(Vector3 target) { m_Destination = target; hasPath = true; return true; }
        public void ResetPath() { hasPath = false; velocity = Vector3.zero; }
        public void Stop() { isStopped = true; }
        public void Resume() { isStopped = false; }
        public bool Warp(Vector3 p) { transform.position = p; return true; }
        public void Move(Vector3 offset) { transform.position += offset; }
        internal override bool Ticks => true;
        internal override void EngineTick(float dt)
        {
            if (!hasPath || isStopped) { velocity = Vector3.zero; return; }
            Vector3 pos = transform.position, to = m_Destination - pos;
            to.y = 0f;
            float left = to.magnitude - stoppingDistance;
            if (left <= 0f) { velocity = Vector3.zero; return; }
            // As Unity's agent, it stops once inside the stopping distance, not exactly on its edge.
            Vector3 step = to.normalized * Mathf.Min(speed * dt, to.magnitude);
            velocity = dt > 0 ? step / dt : Vector3.zero;
            if (updatePosition) transform.position = pos + step;
            if (updateRotation && step.sqrMagnitude > 0f) transform.rotation = Quaternion.LookRotation(step);
        }
    }

    public static partial class NavMesh
    {
        /// <summary>
        /// This stub always reports a hit at the source position and ignores maxDistance and
        /// areaMask, unlike Unity, which returns false when no NavMesh point within maxDistance
        /// matches the mask.
        /// </summary>
        public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
        {
            hit = new NavMeshHit { position = sourcePosition, hit = true };
            return true;
        }
        public const int AllAreas = -1;
    }
    public partial struct NavMeshHit { public Vector3 position; public bool hit; public float distance; }
}
