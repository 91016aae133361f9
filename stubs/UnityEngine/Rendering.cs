// Stand-in for Unity's rendering: renderers, materials, lights, cameras and textures keep the
// state that scripts set and read; nothing is drawn. Camera frustum maths is real, so "is it in
// view" checks work. ScreenCapture writes a blank PNG of the screen's size.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace UnityEngine
{
    public partial class Shader : Object
    {
        /// <summary>
        /// Always gives a new shader with that name, even one that does not exist, unlike Unity,
        /// which returns null for an unknown shader.
        /// </summary>
        public static Shader Find(string name) => new Shader { name = name };
        /// <summary>
        /// The ID is the string's hash code, so two names may share an ID, unlike Unity, which
        /// gives each name its own.
        /// </summary>
        public static int PropertyToID(string name) => name.GetHashCode();
    }

    public partial class Texture : Object
    {
        public virtual int width { get; set; } = 2;
        public virtual int height { get; set; } = 2;
        public FilterMode filterMode { get; set; }
        public TextureWrapMode wrapMode { get; set; }
    }
    public enum FilterMode { Point, Bilinear, Trilinear }
    public enum TextureWrapMode { Repeat, Clamp }
    public enum TextureFormat { RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }
    public partial class Texture2D : Texture
    {
        Color[] m_Pixels;
        public Texture2D(int width, int height) { this.width = width; this.height = height; m_Pixels = new Color[width * height]; }
        /// <summary>
        /// The format and mipChain arguments are ignored in this stub, unlike Unity, which uses
        /// them.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat format, bool mipChain) : this(width, height) { }
        public void SetPixel(int x, int y, Color c) => m_Pixels[y * width + x] = c;
        public Color GetPixel(int x, int y) => m_Pixels[y * width + x];
        public void Apply() { }
        /// <summary>
        /// Each read builds a new 4x4 texture whose pixels are all default Color values, so neither
        /// this nor blackTexture holds white; Unity returns its shared built-in white and black
        /// textures.
        /// </summary>
        public static Texture2D whiteTexture => new Texture2D(4, 4);
        public static Texture2D blackTexture => new Texture2D(4, 4);
    }
    public partial class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
        public static RenderTexture active { get; set; }
    }
    public partial class Sprite : Object
    {
        public Texture2D texture { get; set; }
        public Rect rect { get; set; }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture, rect = rect };
    }
    public partial class Mesh : Object
    {
        public Vector3[] vertices { get; set; } = new Vector3[0];
        /// <summary>
        /// Stays a unit box whatever vertices are set, while in Unity assigning vertices
        /// recalculates the bounds.
        /// </summary>
        public Bounds bounds { get; set; } = new Bounds(Vector3.zero, Vector3.one);
    }
    public partial class MeshFilter : Component
    {
        /// <summary>
        /// Reading mesh returns the shared mesh itself, unlike Unity, which hands back a copy for
        /// this filter.
        /// </summary>
        public Mesh mesh { get; set; } = new Mesh();
        public Mesh sharedMesh { get => mesh; set => mesh = value; }
    }

    public partial class Material : Object
    {
        Dictionary<string, object> m_Props = new Dictionary<string, object>();
        HashSet<string> m_Keywords = new HashSet<string>();
        public Shader shader { get; set; }
        public int renderQueue { get; set; } = 2000;
        public Material(Shader shader) { this.shader = shader; name = shader?.name ?? ""; }
        public Material(Material source)
        {
            shader = source.shader; name = source.name; renderQueue = source.renderQueue;
            m_Props = new Dictionary<string, object>(source.m_Props);
            m_Keywords = new HashSet<string>(source.m_Keywords);
        }
        internal override Object CloneAsset() => new Material(this);
        public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
        public Texture mainTexture { get => GetTexture("_MainTex"); set => SetTexture("_MainTex", value); }
        public Vector2 mainTextureOffset { get => m_Props.TryGetValue("_MainTex_ST", out var v) ? (Vector2)v : Vector2.zero; set => m_Props["_MainTex_ST"] = value; }
        /// <summary>
        /// Reports _Color as present on every material, whatever the shader; Unity answers from the
        /// shader's properties.
        /// </summary>
        public bool HasProperty(string name) => m_Props.ContainsKey(name) || name == "_Color";
        public void SetColor(string name, Color c) => m_Props[name] = c;
        public Color GetColor(string name) => m_Props.TryGetValue(name, out var v) && v is Color c ? c : Color.white;
        public void SetFloat(string name, float f) => m_Props[name] = f;
        public float GetFloat(string name) => m_Props.TryGetValue(name, out var v) && v is float f ? f : 0f;
        public void SetInt(string name, int i) => m_Props[name] = (float)i;
        public int GetInt(string name) => (int)GetFloat(name);
        public void SetVector(string name, Vector4 v) => m_Props[name] = v;
        public Vector4 GetVector(string name) => m_Props.TryGetValue(name, out var v) && v is Vector4 x ? x : default;
        public void SetTexture(string name, Texture t) => m_Props[name] = t;
        public Texture GetTexture(string name) => m_Props.TryGetValue(name, out var v) ? v as Texture : null;
        public void EnableKeyword(string k) => m_Keywords.Add(k);
        public void DisableKeyword(string k) => m_Keywords.Remove(k);
        public bool IsKeywordEnabled(string k) => m_Keywords.Contains(k);
        public string[] shaderKeywords { get => m_Keywords.ToArray(); set => m_Keywords = new HashSet<string>(value); }
    }

    namespace Rendering
    {
        public enum ShadowCastingMode { Off, On, TwoSided, ShadowsOnly }
    }

    /// <summary>A renderer keeps its materials; reading material or materials makes its own copies, as in Unity.</summary>
    public partial class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        Material[] m_Shared = new Material[0];
        bool m_Instanced;
        public Rendering.ShadowCastingMode shadowCastingMode { get; set; } = Rendering.ShadowCastingMode.On;
        public bool receiveShadows { get; set; } = true;
        public int sortingOrder { get; set; }
        /// <summary>
        /// True whenever enabled and active, unlike Unity, where it means some camera currently
        /// sees the renderer.
        /// </summary>
        public bool isVisible => enabled && gameObject.activeInHierarchy;
        /// <summary>
        /// A box at the transform's position, sized by its scale, rather than the mesh's bounds as
        /// in Unity.
        /// </summary>
        public Bounds bounds => new Bounds(transform.position, transform.lossyScale);
        public Material sharedMaterial { get => m_Shared.Length > 0 ? m_Shared[0] : null; set { m_Shared = new[] { value }; m_Instanced = false; } }
        public Material[] sharedMaterials { get => m_Shared.ToArray(); set { m_Shared = value.ToArray(); m_Instanced = false; } }
        public Material material
        {
            get { Instance(); return m_Shared.Length > 0 ? m_Shared[0] : null; }
            set { if (m_Shared.Length == 0) m_Shared = new[] { value }; else m_Shared[0] = value; m_Instanced = true; }
        }
        public Material[] materials
        {
            get { Instance(); return m_Shared.ToArray(); }
            set { m_Shared = value.ToArray(); m_Instanced = true; }
        }
        void Instance()
        {
            if (m_Instanced) return;
            if (m_Shared.Length == 0) m_Shared = new[] { new Material((Shader)null) { name = "Default-Material" } };
            m_Shared = m_Shared.Select(m => m == null ? null : new Material(m) { name = m.name + " (Instance)" }).ToArray();
            m_Instanced = true;
        }
    }
    public partial class MeshRenderer : Renderer { }
    public partial class SkinnedMeshRenderer : Renderer
    {
        public Mesh sharedMesh { get; set; }
        /// <summary>
        /// Blend shape weights always read 0 and writes are dropped, unlike Unity.
        /// </summary>
        public float GetBlendShapeWeight(int index) => 0f;
        public void SetBlendShapeWeight(int index, float value) { }
    }
    public partial class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
        public bool flipX { get; set; }
        public bool flipY { get; set; }
    }
    public partial class LineRenderer : Renderer
    {
        public int positionCount { get; set; }
        public void SetPosition(int index, Vector3 p) { }
    }
    public partial class TextMesh : Component
    {
        public string text { get; set; } = "";
        public Color color { get; set; } = Color.white;
        public int fontSize { get; set; }
        public float characterSize { get; set; } = 1f;
    }

    public enum LightType { Spot, Directional, Point, Area }
    public enum LightShadows { None, Hard, Soft }
    public partial class Light : Behaviour
    {
        public LightType type { get; set; } = LightType.Point;
        public float intensity { get; set; } = 1f;
        public Color color { get; set; } = Color.white;
        public float range { get; set; } = 10f;
        public float spotAngle { get; set; } = 30f;
        public float bounceIntensity { get; set; } = 1f;
        public LightShadows shadows { get; set; }
        public float shadowStrength { get; set; } = 1f;
    }

    public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }
    public enum DepthTextureMode { None = 0, Depth = 1, DepthNormals = 2, MotionVectors = 4 }

    public partial class Camera : Behaviour
    {
        public float fieldOfView { get; set; } = 60f;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;
        public float depth { get; set; }
        public int cullingMask { get; set; } = -1;
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5f;
        public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
        public Color backgroundColor { get; set; } = Color.black;
        public RenderTexture targetTexture { get; set; }
        public DepthTextureMode depthTextureMode { get; set; }
        public bool allowHDR { get; set; } = true;
        public bool allowMSAA { get; set; } = true;
        public bool useOcclusionCulling { get; set; } = true;
        /// <summary>
        /// Always the screen's ratio and read-only, even with a targetTexture, while Unity's aspect
        /// follows the target and can be set.
        /// </summary>
        public float aspect => (float)Screen.width / Screen.height;
        public int pixelWidth => Screen.width;
        public int pixelHeight => Screen.height;
        /// <summary>The first enabled camera tagged MainCamera.</summary>
        public static Camera main => Engine.FindObjects(typeof(Camera), false).Cast<Camera>().FirstOrDefault(c => c.enabled && c.CompareTag("MainCamera"));
        /// <summary>
        /// The same camera as main, while in Unity this is the camera now rendering, or null
        /// outside rendering.
        /// </summary>
        public static Camera current => main;
        public static Camera[] allCameras => Engine.FindObjects(typeof(Camera), false).Cast<Camera>().Where(c => c.enabled).ToArray();

        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            Vector3 l = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            float t = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            if (Mathf.Abs(l.z) < 1E-6f) l.z = 1E-6f;
            // Perspective maths only: orthographic and orthographicSize are ignored here, unlike
            // Unity.
            return new Vector3(0.5f + l.x / (l.z * t * aspect) * 0.5f, 0.5f + l.y / (l.z * t) * 0.5f, l.z);
        }
        public Vector3 WorldToScreenPoint(Vector3 p) { var v = WorldToViewportPoint(p); return new Vector3(v.x * pixelWidth, v.y * pixelHeight, v.z); }
        public Ray ViewportPointToRay(Vector3 v)
        {
            float t = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            Vector3 d = new Vector3((v.x - 0.5f) * 2f * t * aspect, (v.y - 0.5f) * 2f * t, 1f);
            // The ray starts at the camera's position, while Unity's starts on the near plane.
            return new Ray(transform.position, transform.rotation * d);
        }
        public Ray ScreenPointToRay(Vector3 p) => ViewportPointToRay(new Vector3(p.x / pixelWidth, p.y / pixelHeight, 0));
        public Vector3 ViewportToWorldPoint(Vector3 v) { var r = ViewportPointToRay(v); return r.origin + r.direction * v.z; }
        public Vector3 ScreenToWorldPoint(Vector3 p) => ViewportToWorldPoint(new Vector3(p.x / pixelWidth, p.y / pixelHeight, p.z));
    }

    public static partial class GeometryUtility
    {
        /// <summary>Left, right, bottom, top, near, far; normals point into the frustum.</summary>
        public static Plane[] CalculateFrustumPlanes(Camera cam)
        {
            Transform t = cam.transform;
            Vector3 pos = t.position, fwd = t.forward, right = t.right, up = t.up;
            float halfV = cam.fieldOfView * 0.5f * Mathf.Deg2Rad;
            float halfH = Mathf.Atan(Mathf.Tan(halfV) * cam.aspect);
            // Each side plane's normal is the forward axis turned toward the inside.
            Vector3 leftN = Quaternion.AngleAxis(90f, up) * (Quaternion.AngleAxis(-halfH * Mathf.Rad2Deg, up) * fwd);
            Vector3 rightN = Quaternion.AngleAxis(-90f, up) * (Quaternion.AngleAxis(halfH * Mathf.Rad2Deg, up) * fwd);
            Vector3 bottomN = Quaternion.AngleAxis(-90f, right) * (Quaternion.AngleAxis(halfV * Mathf.Rad2Deg, right) * fwd);
            Vector3 topN = Quaternion.AngleAxis(90f, right) * (Quaternion.AngleAxis(-halfV * Mathf.Rad2Deg, right) * fwd);
            return new[]
            {
                new Plane(leftN, pos), new Plane(rightN, pos), new Plane(bottomN, pos), new Plane(topN, pos),
                new Plane(fwd, pos + fwd * cam.nearClipPlane), new Plane(-fwd, pos + fwd * cam.farClipPlane),
            };
        }
        /// <summary>True unless the box lies wholly outside one plane.</summary>
        public static bool TestPlanesAABB(Plane[] planes, Bounds bounds)
        {
            foreach (var p in planes)
            {
                Vector3 c = bounds.center, e = bounds.extents;
                float r = e.x * Mathf.Abs(p.normal.x) + e.y * Mathf.Abs(p.normal.y) + e.z * Mathf.Abs(p.normal.z);
                if (p.GetDistanceToPoint(c) + r < 0f) return false;
            }
            return true;
        }
    }

    public static partial class Graphics
    {
        /// <summary>
        /// Does nothing, so no pixels are copied, unlike Unity.
        /// </summary>
        public static void Blit(Texture source, RenderTexture dest) { }
        public static void Blit(Texture source, RenderTexture dest, Material mat) { }
        public static void Blit(Texture source, RenderTexture dest, Material mat, int pass) { }
    }

    public static partial class ScreenCapture
    {
        public static void CaptureScreenshot(string filename) => CaptureScreenshot(filename, 1);
        /// <summary>Writes a black PNG of the screen's size (times superSize); nothing is rendered here.</summary>
        public static void CaptureScreenshot(string filename, int superSize)
        {
            int w = Screen.width * Math.Max(1, superSize), h = Screen.height * Math.Max(1, superSize);
            var dir = Path.GetDirectoryName(Path.GetFullPath(filename));
            Directory.CreateDirectory(dir);
            File.WriteAllBytes(filename, Png.Blank(w, h));
        }
    }

    static class Png
    {
        internal static byte[] Blank(int w, int h)
        {
            var raw = new MemoryStream();
            using (var z = new ZLibStream(raw, CompressionLevel.Fastest, true))
            {
                var row = new byte[1 + w * 3];
                for (int y = 0; y < h; y++) z.Write(row, 0, row.Length);
            }
            var ms = new MemoryStream();
            ms.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
            var ihdr = new byte[13];
            PutBigEndian(ihdr, 0, (uint)w); PutBigEndian(ihdr, 4, (uint)h); ihdr[8] = 8; ihdr[9] = 2;
            Chunk(ms, "IHDR", ihdr);
            Chunk(ms, "IDAT", raw.ToArray());
            Chunk(ms, "IEND", new byte[0]);
            return ms.ToArray();
        }
        static void PutBigEndian(byte[] b, int o, uint v) { b[o] = (byte)(v >> 24); b[o + 1] = (byte)(v >> 16); b[o + 2] = (byte)(v >> 8); b[o + 3] = (byte)v; }
        static void Chunk(Stream s, string type, byte[] data)
        {
            var len = new byte[4]; PutBigEndian(len, 0, (uint)data.Length); s.Write(len);
            var typeAndData = System.Text.Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
            s.Write(typeAndData);
            var crc = new byte[4]; PutBigEndian(crc, 0, Crc(typeAndData)); s.Write(crc);
        }
        static uint Crc(byte[] d)
        {
            uint c = 0xFFFFFFFF;
            foreach (byte b in d) { c ^= b; for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1; }
            return c ^ 0xFFFFFFFF;
        }
    }

    public static partial class Gizmos
    {
        public static Color color { get; set; }
        /// <summary>
        /// Every Gizmos draw call is empty.
        /// </summary>
        public static void DrawWireSphere(Vector3 center, float radius) { }
        public static void DrawSphere(Vector3 center, float radius) { }
        public static void DrawLine(Vector3 from, Vector3 to) { }
        public static void DrawWireCube(Vector3 center, Vector3 size) { }
        public static void DrawCube(Vector3 center, Vector3 size) { }
        public static void DrawRay(Vector3 from, Vector3 direction) { }
    }

    public partial class GUIStyle { public int fontSize; }
    public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }
    /// <summary>Immediate-mode GUI: state only; nothing is drawn, DrawTexture only notes its texture.</summary>
    public static partial class GUI
    {
        public static Color color { get; set; } = Color.white;
        public static int depth { get; set; }
        /// <summary>Textures drawn in the last frame's OnGUI, in order (for the host to read).</summary>
        public static List<Texture> drawn { get; } = new List<Texture>();
        public static void DrawTexture(Rect position, Texture image) { drawn.Add(image); }
        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) { drawn.Add(image); }
        public static void Label(Rect position, string text) { }
        public static void Label(Rect position, string text, GUIStyle style) { }
        public static void Box(Rect position, string text) { }
        /// <summary>
        /// Always false, so no GUI button ever reports a click, while Unity returns true on the
        /// frame it is clicked.
        /// </summary>
        public static bool Button(Rect position, string text) => false;
    }
}
