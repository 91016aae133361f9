// Stand-in for UnityEngine.SceneManagement: scenes are not files here. The host registers a
// builder per scene name; loading destroys the scene's objects (DontDestroyOnLoad ones stay) and
// runs that builder, if any.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public partial struct Scene
    {
        readonly string m_Name;
        internal Scene(string name) { m_Name = name ?? ""; }
        public string name => m_Name;
        public int buildIndex => SceneManager.s_Order.IndexOf(m_Name);
        public bool isLoaded => m_Name == SceneManager.s_ActiveName || m_Name == "DontDestroyOnLoad";
        public bool IsValid() => !string.IsNullOrEmpty(m_Name);
        public GameObject[] GetRootGameObjects()
        {
            string n = m_Name;
            return Engine.Live().Where(g => g.m_Transform.m_Parent == null && g.scene.name == n).ToArray();
        }
        public static bool operator ==(Scene a, Scene b) => a.m_Name == b.m_Name;
        public static bool operator !=(Scene a, Scene b) => a.m_Name != b.m_Name;
        public override bool Equals(object o) => o is Scene s && s == this;
        public override int GetHashCode() => m_Name.GetHashCode();
    }

    public static partial class SceneManager
    {
        internal static string s_ActiveName = "";
        internal static List<string> s_Order = new List<string>();
        static Dictionary<string, Action> s_Builders = new Dictionary<string, Action>();
        static List<(string name, AsyncOperation op)> s_Pending = new List<(string, AsyncOperation)>();

        /// <summary>For the host: the scene's builder; registration order is the build index.</summary>
        public static void RegisterScene(string sceneName, Action builder)
        {
            if (!s_Order.Contains(sceneName)) s_Order.Add(sceneName);
            s_Builders[sceneName] = builder;
        }
        internal static void ResetAll() { s_ActiveName = ""; s_Order.Clear(); s_Builders.Clear(); s_Pending.Clear(); }

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;
        /// <summary>
        /// Always 1, even after an additive load, unlike Unity.
        /// </summary>
        public static int sceneCount => 1;
        public static int sceneCountInBuildSettings => s_Order.Count;
        public static Scene GetActiveScene() => new Scene(s_ActiveName);
        public static Scene GetSceneByName(string name) => new Scene(name);

        static string NameOf(int index) => index >= 0 && index < s_Order.Count ? s_Order[index] : null;

        public static void LoadScene(string sceneName) => LoadScene(sceneName, LoadSceneMode.Single);
        public static void LoadScene(int sceneBuildIndex) => LoadScene(NameOf(sceneBuildIndex), LoadSceneMode.Single);
        /// <summary>
        /// mode is ignored: every load, additive ones too, destroys the current scene's root
        /// objects, unlike Unity's additive mode, which keeps them.
        /// </summary>
        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            if (sceneName == null) { Debug.LogError("Scene couldn't be loaded: no such build index"); return; }
            s_Pending.Add((sceneName, null));
        }
        public static AsyncOperation LoadSceneAsync(string sceneName) => LoadSceneAsync(sceneName, LoadSceneMode.Single);
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) => LoadSceneAsync(NameOf(sceneBuildIndex), LoadSceneMode.Single);
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            var op = new AsyncOperation { m_ReadyFrame = Time.frameCount + 1 };
            if (sceneName == null) { Debug.LogError("Scene couldn't be loaded: no such build index"); op.Complete(); return op; }
            s_Pending.Add((sceneName, op));
            return op;
        }

        /// <summary>Run by the engine at the end of each frame: a plain load now, an async one a frame later.</summary>
        internal static void ProcessPending()
        {
            foreach (var p in s_Pending.ToList())
            {
                if (p.op != null && (Time.frameCount < p.op.m_ReadyFrame || !p.op.allowSceneActivation)) continue;
                s_Pending.Remove(p);
                Load(p.name);
                p.op?.Complete();
            }
        }

        static void Load(string name)
        {
            foreach (var go in Engine.Live().Where(g => g.m_Transform.m_Parent == null && !g.m_DontDestroy).ToList())
                Engine.DestroyNow(go);
            s_ActiveName = name;
            Engine.s_LevelLoadTime = Time.time;
            if (s_Builders.TryGetValue(name, out var b)) Engine.Build(b);
            // Always reports Single, whatever mode was asked for.
            sceneLoaded?.Invoke(new Scene(name), LoadSceneMode.Single);
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    [Serializable]
    public class UnityEventBase { }

    [Serializable]
    public partial class UnityEvent : UnityEventBase
    {
        [NonSerialized] List<UnityAction> m_Calls = new List<UnityAction>();
        public void AddListener(UnityAction call) => m_Calls.Add(call);
        public void RemoveListener(UnityAction call) => m_Calls.Remove(call);
        public void RemoveAllListeners() => m_Calls.Clear();
        public void Invoke() { foreach (var c in m_Calls.ToList()) c(); }
    }

    [Serializable]
    public partial class UnityEvent<T0> : UnityEventBase
    {
        [NonSerialized] List<UnityAction<T0>> m_Calls = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) => m_Calls.Add(call);
        public void RemoveListener(UnityAction<T0> call) => m_Calls.Remove(call);
        public void RemoveAllListeners() => m_Calls.Clear();
        public void Invoke(T0 arg) { foreach (var c in m_Calls.ToList()) c(arg); }
    }
}
