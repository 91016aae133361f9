// Stand-in for Unity's player loop. The host (the start program or a test) calls EngineHost.Step
// once a frame; the engine runs the scripts' messages in Unity's order: Start, FixedUpdate,
// physics messages, Update, Invoke timers, coroutines, LateUpdate, OnGUI, destroys, scene loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    /// <summary>What the host (start program or test) may call; the game's scripts never do.</summary>
    public static class EngineHost
    {
        /// <summary>Advances one frame of the given length in seconds.</summary>
        public static void Step(float seconds) => Engine.Step(seconds);
        /// <summary>Runs frames of 1/60 s until the given seconds have passed.</summary>
        public static void Run(float seconds, float frame = 1f / 60f)
        {
            for (float t = 0f; t < seconds - 1E-5f; t += frame) Engine.Step(frame);
        }
        /// <summary>Creates objects as a scene does: Awake/OnEnable wait until the builder returns.</summary>
        public static void Build(Action builder) => Engine.Build(builder);
        /// <summary>Empties the world, time, input and scene registry (a fresh player).</summary>
        public static void Reset() => Engine.Reset();
        /// <summary>The player's window gains or loses focus: OnApplicationFocus to the active scripts.</summary>
        public static void Focus(bool focus) => Engine.Focus(focus);
        /// <summary>Exceptions the scripts threw (Unity logs them and goes on).</summary>
        public static List<Exception> Exceptions => Engine.s_Exceptions;
    }

    public static partial class Time
    {
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float unscaledTime { get; internal set; }
        /// <summary>
        /// Advances only when EngineHost.Step adds a frame's seconds, so it stands still inside a
        /// frame; Unity's realtimeSinceStartup reads the real clock and keeps moving during a
        /// frame.
        /// </summary>
        public static float realtimeSinceStartup => unscaledTime;
        public static float timeSinceLevelLoad => time - Engine.s_LevelLoadTime;
        public static float fixedTime { get; internal set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        /// <summary>
        /// Returns the raw deltaTime; Unity's smoothDeltaTime is a smoothed average over recent
        /// frames.
        /// </summary>
        public static float smoothDeltaTime => deltaTime;
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get; internal set; }
    }

    public class YieldInstruction
    {
        /// <summary>True while a coroutine yielding this must still wait.</summary>
        internal virtual bool KeepWaiting => false;
    }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public virtual void Reset() { }
    }
    public sealed class WaitForSecondsRealtime : CustomYieldInstruction
    {
        float m_Until;
        public WaitForSecondsRealtime(float time) { m_Until = Time.unscaledTime + time; }
        public override bool keepWaiting => Time.unscaledTime < m_Until;
    }
    public sealed class WaitUntil : CustomYieldInstruction
    {
        Func<bool> m_Predicate;
        public WaitUntil(Func<bool> predicate) { m_Predicate = predicate; }
        public override bool keepWaiting => !m_Predicate();
    }
    public sealed class WaitWhile : CustomYieldInstruction
    {
        Func<bool> m_Predicate;
        public WaitWhile(Func<bool> predicate) { m_Predicate = predicate; }
        public override bool keepWaiting => m_Predicate();
    }
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour m_Owner;
        internal Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
        internal IEnumerator m_Root;
        internal string m_Method;
        internal bool m_Done;
        internal int m_ResumeFrame;
        internal float m_WaitUntil = float.NegativeInfinity;
        internal bool m_EndOfFrame;
        internal YieldInstruction m_WaitOn;
        internal override bool KeepWaiting => !m_Done;
    }

    internal static class Engine
    {
        internal static List<GameObject> s_Objects = new List<GameObject>();
        internal static List<Coroutine> s_Coroutines = new List<Coroutine>();
        internal static List<Exception> s_Exceptions = new List<Exception>();
        internal static float s_LevelLoadTime;
        static int s_Building;
        static List<(Object obj, float at)> s_Destroys = new List<(Object, float)>();
        class InvokeTimer { public MonoBehaviour owner; public string method; public float at; public float rate; }
        static List<InvokeTimer> s_Invokes = new List<InvokeTimer>();
        static float s_FixedAccumulator;
        /// <summary>Hooks for the packages' own per-frame work (tweens), run after Update.</summary>
        internal static event Action<float> OnFrame;
        internal static event Action OnReset;

        internal static IEnumerable<GameObject> Live() => s_Objects.Where(g => !g.m_Destroyed).ToList();

        internal static void Register(GameObject go) => s_Objects.Add(go);

        internal static void Reset()
        {
            foreach (var go in s_Objects.ToList()) { go.m_Destroyed = true; foreach (var c in go.m_Components) c.m_Destroyed = true; }
            s_Objects.Clear(); s_Coroutines.Clear(); s_Destroys.Clear(); s_Invokes.Clear(); s_Exceptions.Clear();
            Time.time = Time.unscaledTime = Time.fixedTime = 0; Time.deltaTime = Time.unscaledDeltaTime = 0;
            Time.timeScale = 1f; Time.frameCount = 0; s_FixedAccumulator = 0; s_LevelLoadTime = 0;
            s_Building = 0;
            Input.ResetAll(); Screen.ResetAll(); QualitySettings.ResetAll(); RenderSettings.ResetAll();
            Physics.ResetAll(); SceneManagement.SceneManager.ResetAll(); PlayerPrefs.Reload();
            Application.platform = RuntimePlatform.WindowsPlayer; Application.quitRequested = false;
            Debug.messages.Clear(); Cursor.lockState = CursorLockMode.None; Cursor.visible = true;
            OnReset?.Invoke();
        }

        internal static void Build(Action builder)
        {
            s_Building++;
            try { builder(); }
            finally { s_Building--; }
            if (s_Building == 0) ActivatePending();
        }

        static void ActivatePending()
        {
            foreach (var go in s_Objects.ToList())
                if (!go.m_Destroyed && go.activeInHierarchy)
                    foreach (var c in go.m_Components.ToList()) Activate(c);
        }

        internal static void Report(Exception e)
        {
            if (e is TargetInvocationException t && t.InnerException != null) e = t.InnerException;
            s_Exceptions.Add(e);
            Console.Error.WriteLine(e);
        }

        // ---- messages -------------------------------------------------------------------------
        static Dictionary<(Type, string), MethodInfo> s_Methods = new Dictionary<(Type, string), MethodInfo>();
        internal static MethodInfo FindMethod(Type type, string name)
        {
            if (s_Methods.TryGetValue((type, name), out var m)) return m;
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
            {
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                     .Where(x => x.Name == name && x.GetParameters().Length <= 1)
                     .OrderBy(x => x.GetParameters().Length).FirstOrDefault();
                if (m != null) break;
            }
            s_Methods[(type, name)] = m;
            return m;
        }

        /// <summary>Calls a message on one component; an IEnumerator result runs as a coroutine.</summary>
        internal static bool Call(Component c, string name, object arg = null, bool hasArg = false)
        {
            if (!(c is MonoBehaviour mb) || c.m_Destroyed) return false;
            var m = FindMethod(c.GetType(), name);
            if (m == null) return false;
            var ps = m.GetParameters();
            object[] args = ps.Length == 0 ? null : new[] { hasArg || arg != null ? arg : (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) };
            try
            {
                var r = m.Invoke(c, args);
                if (r is IEnumerator e) StartCoroutine(mb, e, name);
            }
            catch (Exception e) { Report(e); }
            return true;
        }

        internal static bool SendMessage(GameObject go, string name, object value)
        {
            bool any = false;
            foreach (var c in go.m_Components.ToList()) any |= Call(c, name, value, value != null);
            return any;
        }

        // ---- life cycle -----------------------------------------------------------------------
        internal static Component AddComponent(GameObject go, Type type, bool activate)
        {
            foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (var t in new[] { rc.m_Type0, rc.m_Type1, rc.m_Type2 })
                    if (t != null && go.GetComponent(t) == null && !typeof(Transform).IsAssignableFrom(t)) AddComponent(go, t, activate);
            Component c;
            if (typeof(Transform).IsAssignableFrom(type))
            {
                if (type == typeof(Transform)) return go.m_Transform;
                if (type.IsInstanceOfType(go.m_Transform)) return go.m_Transform;
                var old = go.m_Transform;
                var nt = (Transform)Activator.CreateInstance(type, true);
                nt.m_GameObject = go;
                nt.m_Parent = old.m_Parent; nt.m_Children = old.m_Children;
                nt.m_LocalPosition = old.m_LocalPosition; nt.m_LocalRotation = old.m_LocalRotation; nt.m_LocalScale = old.m_LocalScale;
                if (old.m_Parent != null) old.m_Parent.m_Children[old.m_Parent.m_Children.IndexOf(old)] = nt;
                foreach (var ch in nt.m_Children) ch.m_Parent = nt;
                go.m_Components[go.m_Components.IndexOf(old)] = nt;
                go.m_Transform = nt;
                old.m_Destroyed = true;
                return nt;
            }
            c = (Component)Activator.CreateInstance(type, true);
            c.m_GameObject = go;
            go.m_Components.Add(c);
            if (activate && s_Building == 0 && go.activeInHierarchy) Activate(c);
            return c;
        }

        /// <summary>Awake once, then OnEnable when enabled and not yet enabled.</summary>
        internal static void Activate(Component c)
        {
            if (c.m_Destroyed) return;
            if (!c.m_Awoken)
            {
                c.m_Awoken = true;
                Call(c, "Awake");
                if (c.m_Destroyed || !c.m_GameObject.activeInHierarchy) return;
            }
            if (c is Behaviour b && b.enabled && !c.m_EnableCalled)
            {
                c.m_EnableCalled = true;
                if (c is MonoBehaviour) Call(c, "OnEnable"); else c.EngineEnable();
            }
            else if (!(c is Behaviour) && !c.m_EnableCalled) { c.m_EnableCalled = true; c.EngineEnable(); }
        }

        static void Deactivate(Component c)
        {
            if (c.m_EnableCalled)
            {
                c.m_EnableCalled = false;
                if (c is MonoBehaviour) Call(c, "OnDisable"); else c.EngineDisable();
            }
        }

        internal static void HierarchyActiveChanged(GameObject go, bool now)
        {
            if (s_Building > 0) return;
            if (go.activeInHierarchy != now) return;
            foreach (var c in go.m_Components.ToList())
            {
                if (now) Activate(c);
                else
                {
                    Deactivate(c);
                    if (c is MonoBehaviour mb) StopCoroutines(mb, x => true);
                }
            }
            foreach (var child in go.m_Transform.m_Children.ToList())
                if (child.m_GameObject.m_ActiveSelf) HierarchyActiveChanged(child.m_GameObject, now);
        }

        internal static void EnabledChanged(Behaviour b)
        {
            if (s_Building > 0 || b.m_GameObject == null || !b.m_GameObject.activeInHierarchy) return;
            if (b.enabled) Activate(b); else Deactivate(b);
        }

        // ---- destroy --------------------------------------------------------------------------
        internal static void ScheduleDestroy(Object o, float t) => s_Destroys.Add((o, Time.time + t));

        internal static void DestroyNow(Object o)
        {
            if (o.m_Destroyed) return;
            if (o is GameObject go)
            {
                foreach (var child in go.m_Transform.m_Children.ToList()) DestroyNow(child.m_GameObject);
                foreach (var c in go.m_Components.ToList()) { Deactivate(c); if (c is MonoBehaviour mb) StopCoroutines(mb, x => true); }
                foreach (var c in go.m_Components.ToList()) { if (c.m_Awoken) Call(c, "OnDestroy"); c.m_Destroyed = true; }
                go.m_Transform.m_Parent?.m_Children.Remove(go.m_Transform);
                go.m_Destroyed = true;
                s_Objects.Remove(go);
            }
            else if (o is Component c)
            {
                // Destroying a Transform is ignored without any message; Unity logs an error and
                // keeps the Transform.
                if (c is Transform) return;
                Deactivate(c);
                if (c is MonoBehaviour mb) StopCoroutines(mb, x => true);
                if (c.m_Awoken) Call(c, "OnDestroy");
                c.m_Destroyed = true;
                c.m_GameObject?.m_Components.Remove(c);
            }
            else o.m_Destroyed = true;
        }

        // ---- clone ----------------------------------------------------------------------------
        internal static Object Clone(Object original, Transform parent, bool worldPositionStays, Vector3? pos, Quaternion? rot)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject srcGo = original as GameObject ?? (original as Component)?.gameObject;
            if (srcGo == null) return original.CloneAsset();
            var map = new Dictionary<Object, Object>();
            s_Building++;
            GameObject clone;
            try
            {
                clone = CloneHierarchy(srcGo, map);
                clone.name = srcGo.name + "(Clone)";
                foreach (var pair in map.ToList())
                    if (pair.Key is Component sc && !(sc is Transform)) CopyFields(sc, (Component)pair.Value, map);
                if (parent != null) clone.m_Transform.SetParent(parent, false);
                if (pos.HasValue) { clone.m_Transform.position = pos.Value; clone.m_Transform.rotation = rot.Value; }
                else if (parent != null && worldPositionStays) { clone.m_Transform.position = srcGo.m_Transform.position; clone.m_Transform.rotation = srcGo.m_Transform.rotation; }
            }
            finally { s_Building--; }
            if (s_Building == 0 && clone.activeInHierarchy) ActivateTree(clone);
            return original is Component ? map[original] : clone;
        }

        static void ActivateTree(GameObject go)
        {
            if (!go.activeInHierarchy) return;
            foreach (var c in go.m_Components.ToList()) Activate(c);
            foreach (var ch in go.m_Transform.m_Children.ToList()) ActivateTree(ch.m_GameObject);
        }

        static GameObject CloneHierarchy(GameObject src, Dictionary<Object, Object> map)
        {
            var go = new GameObject(src.name);
            go.m_ActiveSelf = src.m_ActiveSelf; go.tag = src.tag; go.layer = src.layer;
            if (src.m_Transform.GetType() != typeof(Transform)) AddComponent(go, src.m_Transform.GetType(), false);
            CopyFields(src.m_Transform, go.m_Transform, map);
            map[src] = go; map[src.m_Transform] = go.m_Transform;
            foreach (var c in src.m_Components)
            {
                if (c is Transform || c.m_Destroyed) continue;
                var nc = (Component)Activator.CreateInstance(c.GetType(), true);
                nc.m_GameObject = go;
                go.m_Components.Add(nc);
                map[c] = nc;
            }
            foreach (var ch in src.m_Transform.m_Children)
            {
                var cc = CloneHierarchy(ch.m_GameObject, map);
                cc.m_Transform.m_Parent = go.m_Transform;
                go.m_Transform.m_Children.Add(cc.m_Transform);
                cc.m_Transform.m_LocalPosition = ch.m_LocalPosition;
                cc.m_Transform.m_LocalRotation = ch.m_LocalRotation;
                cc.m_Transform.m_LocalScale = ch.m_LocalScale;
            }
            return go;
        }

        /// <summary>Copies what Unity serializes: every field of engine types, public or [SerializeField] fields of scripts.</summary>
        static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
        {
            Assembly engine = typeof(Engine).Assembly;
            for (Type t = src.GetType(); t != null && t != typeof(Object); t = t.BaseType)
            {
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsNotSerialized || f.IsInitOnly) continue;
                    if (t.Assembly != engine && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                    f.SetValue(dst, Remap(f.GetValue(src), map));
                }
            }
        }

        static object Remap(object v, Dictionary<Object, Object> map)
        {
            if (v is Object o) return map.TryGetValue(o, out var n) ? n : o;
            if (v is Array a)
            {
                var copy = (Array)a.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
                return copy;
            }
            if (v is IList l && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
            {
                var copy = (IList)Activator.CreateInstance(v.GetType());
                foreach (var x in l) copy.Add(Remap(x, map));
                return copy;
            }
            // Other values, including instances of plain [Serializable] classes, are copied by
            // reference, so the clone and the original share them; Unity serializes such fields
            // and gives the clone its own copy.
            return v;
        }

        internal static IEnumerable<Object> FindObjects(Type type, bool includeInactive)
        {
            foreach (var go in Live())
            {
                if (!includeInactive && !go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) yield return go;
                foreach (var c in go.m_Components.ToList())
                    if (!c.m_Destroyed && type.IsInstanceOfType(c)) yield return c;
            }
        }

        // ---- coroutines and invokes -----------------------------------------------------------
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string method)
        {
            if (routine == null) return null;
            var co = new Coroutine { m_Owner = owner, m_Root = routine, m_Method = method };
            co.m_Stack.Push(routine);
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                co.m_Done = true;
                return co;
            }
            s_Coroutines.Add(co);
            Advance(co);
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> which)
        {
            foreach (var co in s_Coroutines.Where(c => c.m_Owner == (object)owner && which(c)).ToList())
            {
                co.m_Done = true;
                s_Coroutines.Remove(co);
            }
        }

        static void Advance(Coroutine co)
        {
            co.m_WaitOn = null; co.m_EndOfFrame = false; co.m_WaitUntil = float.NegativeInfinity;
            while (co.m_Stack.Count > 0 && !co.m_Done)
            {
                var top = co.m_Stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Report(e); co.m_Done = true; break; }
                if (co.m_Done) break;
                if (!more) { co.m_Stack.Pop(); continue; }
                object y = top.Current;
                co.m_ResumeFrame = Time.frameCount + 1;
                switch (y)
                {
                    case WaitForSeconds w: co.m_WaitUntil = Time.time + w.m_Seconds; return;
                    case WaitForEndOfFrame _: co.m_EndOfFrame = true; co.m_ResumeFrame = Time.frameCount; return;
                    // WaitForFixedUpdate lands here, and because its KeepWaiting is false it
                    // resumes in the next frame's coroutine pass after Update; Unity resumes it
                    // after the next fixed physics step.
                    case YieldInstruction yi: co.m_WaitOn = yi; return;
                    case IEnumerator e: co.m_Stack.Push(e); continue;
                    default: return;
                }
            }
            co.m_Done = true;
            s_Coroutines.Remove(co);
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (var co in s_Coroutines.ToList())
            {
                if (co.m_Done) continue;
                if (co.m_Owner.m_Destroyed) { co.m_Done = true; s_Coroutines.Remove(co); continue; }
                if (co.m_EndOfFrame != endOfFrame) continue;
                if (Time.frameCount < co.m_ResumeFrame || Time.time < co.m_WaitUntil) continue;
                if (co.m_WaitOn != null && co.m_WaitOn.KeepWaiting) continue;
                Advance(co);
            }
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float rate)
            => s_Invokes.Add(new InvokeTimer { owner = owner, method = method, at = Time.time + time, rate = rate });
        internal static void CancelInvoke(MonoBehaviour owner, string method)
            => s_Invokes.RemoveAll(i => i.owner == (object)owner && (method == null || i.method == method));
        internal static bool IsInvoking(MonoBehaviour owner, string method)
            => s_Invokes.Any(i => i.owner == (object)owner && (method == null || i.method == method));

        static void RunInvokes()
        {
            foreach (var inv in s_Invokes.ToList())
            {
                if (!s_Invokes.Contains(inv)) continue;
                if (inv.owner.m_Destroyed) { s_Invokes.Remove(inv); continue; }
                if (Time.time < inv.at) continue;
                if (inv.rate > 0f) inv.at += inv.rate; else s_Invokes.Remove(inv);
                Call(inv.owner, inv.method);
            }
        }

        // ---- the frame ------------------------------------------------------------------------
        static List<Component> ActiveComponents() =>
            s_Objects.Where(g => !g.m_Destroyed && g.activeInHierarchy).SelectMany(g => g.m_Components.ToList()).ToList();

        static void ForEachEnabledScript(string message)
        {
            foreach (var c in ActiveComponents())
                if (c is MonoBehaviour mb && mb.m_Started && mb.enabled && !mb.m_Destroyed && mb.m_GameObject.activeInHierarchy)
                    Call(mb, message);
        }

        internal static void Focus(bool focus)
        {
            foreach (var c in ActiveComponents())
                if (c is MonoBehaviour mb && mb.enabled && !mb.m_Destroyed) Call(mb, "OnApplicationFocus", focus, true);
        }

        static void RunStarts()
        {
            foreach (var c in ActiveComponents())
                if (c is MonoBehaviour mb && !mb.m_Started && mb.m_Awoken && mb.enabled && mb.m_GameObject.activeInHierarchy && !mb.m_Destroyed)
                {
                    mb.m_Started = true;
                    Call(mb, "Start");
                }
        }

        internal static void Step(float seconds)
        {
            Time.frameCount++;
            Time.unscaledDeltaTime = seconds;
            Time.unscaledTime += seconds;
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            Input.BeginFrame();
            RunStarts();

            s_FixedAccumulator += Time.deltaTime;
            float frameDelta = Time.deltaTime;
            int steps = 0;
            // At most ten fixed steps run per frame, and any time left over stays in the
            // accumulator for later frames; Unity instead clamps each frame's Time.deltaTime to
            // Time.maximumDeltaTime, which this stub never applies.
            while (s_FixedAccumulator >= Time.fixedDeltaTime - 1E-6f && steps < 10)
            {
                s_FixedAccumulator -= Time.fixedDeltaTime;
                steps++;
                Time.deltaTime = Time.fixedDeltaTime;
                Time.fixedTime += Time.fixedDeltaTime;
                ForEachEnabledScript("FixedUpdate");
                Physics.Simulate(Time.fixedDeltaTime);
            }
            Time.deltaTime = frameDelta;

            RunStarts();
            ForEachEnabledScript("Update");
            RunInvokes();
            RunCoroutines(false);
            foreach (var c in ActiveComponents())
                if (c.Ticks && !c.m_Destroyed && (!(c is Behaviour b) || b.enabled)) c.EngineTick(Time.deltaTime);
            OnFrame?.Invoke(Time.deltaTime);
            ForEachEnabledScript("LateUpdate");
            // OnGUI runs once per frame here; Unity calls it once per GUI event, which means at
            // least a layout pass and a repaint pass each frame.
            GUI.drawn.Clear();
            ForEachEnabledScript("OnGUI");
            RunCoroutines(true);
            Screen.EndOfFrame();

            foreach (var d in s_Destroys.ToList())
                if (Time.time >= d.at) { s_Destroys.Remove(d); DestroyNow(d.obj); }
            SceneManagement.SceneManager.ProcessPending();
        }
    }

    public sealed partial class AsyncOperation : YieldInstruction
    {
        internal bool m_Done;
        internal int m_ReadyFrame;
        public bool isDone => m_Done;
        /// <summary>
        /// Progress is fixed: 0.5 while a load with activation allowed is pending, 0.9 while
        /// activation is held back, and 1 when done. Unity reports the real loading progress, which
        /// stops at 0.9 while allowSceneActivation is false.
        /// </summary>
        public float progress => m_Done ? 1f : (allowSceneActivation ? 0.5f : 0.9f);
        public bool allowSceneActivation { get; set; } = true;
        public int priority { get; set; }
        public event Action<AsyncOperation> completed;
        internal void Complete() { m_Done = true; completed?.Invoke(this); }
        internal override bool KeepWaiting => !m_Done;
    }
}
