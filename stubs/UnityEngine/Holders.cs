// Engine stand-in: what UnityEngine draws or plays only holds its values here (renderers,
// materials, text, particles, animation, audio, cameras with real projection math, immediate
// GUI answering the host's taps) and WWW does a real HTTP GET. Only the members the game calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;

namespace UnityEngine
{
    public class Texture : Object { public int width = 256, height = 256; }
    public class Texture2D : Texture
    {
        Color[] pixels;
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        /// <summary>Art is not here: a texture the host makes is blank (white) unless it sets pixels.</summary>
        public Color GetPixel(int x, int y) { return pixels == null ? Color.white : pixels[Mathf.Clamp(y, 0, height - 1) * width + Mathf.Clamp(x, 0, width - 1)]; }
        public void SetPixel(int x, int y, Color c)
        {
            if (pixels == null) { pixels = new Color[width * height]; for (int i = 0; i < pixels.Length; i++) pixels[i] = Color.white; }
            pixels[y * width + x] = c;
        }
    }
    public class Sprite : Object { }
    public class Font : Object { }
    /// <summary>
    /// Any name gives a new shader here, where Unity's Shader.Find returns null when no shader of
    /// that name exists.
    /// </summary>
    public class Shader : Object { public static Shader Find(string name) { return new Shader { name = name }; } public static void WarmupAllShaders() { } }
    public class Material : Object
    {
        public Color color = Color.white;
        public Texture mainTexture;
        public Vector2 mainTextureOffset, mainTextureScale = Vector2.one;
        public Shader shader;
        public Material(Shader shader) { this.shader = shader; }
        public Material(Material source) { name = source.name; color = source.color; mainTexture = source.mainTexture; shader = source.shader; }
        /// <summary>
        /// Only _Color and _MainTex count as present, whatever the shader; in Unity the answer
        /// depends on the shader's properties.
        /// </summary>
        public bool HasProperty(string property) { return property == "_Color" || property == "_MainTex"; }
        public void SetColor(string property, Color value) { if (property == "_Color") color = value; }
        /// <summary>
        /// The property name is ignored and the main color comes back, and SetColor drops any
        /// property but _Color; Unity reads and writes the named property.
        /// </summary>
        public Color GetColor(string property) { return color; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material[] sharedMaterials = { new Material((Shader)null) };
        public Material[] materials { get { return sharedMaterials; } set { sharedMaterials = value; } }
        /// <summary>
        /// The shared material itself comes back, with no copy for this renderer, unlike Unity,
        /// which gives the renderer its own instance on first access.
        /// </summary>
        public Material material
        {
            get { return sharedMaterials.Length > 0 ? sharedMaterials[0] : null; }
            set { if (sharedMaterials.Length == 0) sharedMaterials = new Material[1]; sharedMaterials[0] = value; }
        }
        public Material sharedMaterial { get { return material; } set { material = value; } }
        public bool isVisible { get { return enabled && gameObject.activeInHierarchy; } }
        /// <summary>
        /// A box centred on the position and sized by the absolute world scale, as if every mesh
        /// were a unit cube; Unity uses the mesh's real extent.
        /// </summary>
        public Bounds bounds { get { return new Bounds(transform.position, Collider.Abs(transform.lossyScale)); } }
        internal override Component Clone()
        {
            var r = (Renderer)base.Clone();
            r.sharedMaterials = sharedMaterials.Select(m => m == null ? null : new Material(m)).ToArray();
            return r;
        }
    }
    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }
    public class SpriteRenderer : Renderer { public Sprite sprite; public Color color = Color.white; }
    public class LineRenderer : Renderer
    {
        public Vector3[] positions = new Vector3[2];
        public float startWidth, endWidth;
        public void SetVertexCount(int count) { Array.Resize(ref positions, count); }
        public void SetPosition(int index, Vector3 position) { positions[index] = position; }
        public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
    }

    public class TextMesh : Component
    {
        public string text = "";
        public Color color = Color.white;
        public int fontSize;
        public float characterSize = 1f;
    }
    public class GUIText : Behaviour { public string text = ""; public Color color = Color.white; public Material material; }

    public class ParticleSystem : Component
    {
        public float emissionRate = 10f, startSize = 1f, startSpeed = 5f, duration = 5f, time;
        public Color startColor = Color.white;
        public bool loop = true, enableEmission = true, isPlaying;
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void Pause() { isPlaying = false; }
        /// <summary>
        /// No particles exist here: Emit and Clear do nothing.
        /// </summary>
        public void Emit(int count) { }
        public void Clear() { }
    }

    public class Light : Behaviour { public float intensity = 1f, range = 10f; public Color color = Color.white; }

    public enum WrapMode { Default, Once, Loop = 2, PingPong = 4, ClampForever = 8 }
    public class AnimationState { public string name; public float speed = 1f, time, normalizedTime, weight = 1f; public int layer; public bool enabled; public WrapMode wrapMode; }
    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        public string playing;
        public WrapMode wrapMode;
        public AnimationState this[string name]
        {
            get { if (!states.TryGetValue(name, out AnimationState s)) states[name] = s = new AnimationState { name = name }; return s; }
        }
        public bool isPlaying { get { return playing != null; } }
        public bool IsPlaying(string name) { return playing == name; }
        /// <summary>
        /// With nothing playing, "default" is recorded as the playing name; CrossFade below
        /// switches at once, without Unity's blend over fadeLength.
        /// </summary>
        public bool Play() { playing = playing ?? "default"; return true; }
        public bool Play(string name) { playing = name; this[name].enabled = true; return true; }
        public void CrossFade(string name) { Play(name); }
        public void CrossFade(string name, float fadeLength) { Play(name); }
        public void Stop() { playing = null; }
        public void Stop(string name) { if (playing == name) playing = null; }
        public void Sample() { }
        internal override Component Clone()
        {
            var a = new Animation { playing = playing, wrapMode = wrapMode };
            foreach (var kv in states) a.states[kv.Key] = new AnimationState { name = kv.Key, speed = kv.Value.speed, wrapMode = kv.Value.wrapMode };
            return a;
        }
    }

    public class AudioClip : Object { public float length = 1f; }
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f, pitch = 1f, time;
        public bool loop, mute, playOnAwake = true, ignoreListenerVolume, isPlaying;
        public void Play() { isPlaying = true; }
        /// <summary>
        /// The delay is ignored and playback counts as started at once; PlayOneShot below leaves
        /// isPlaying unchanged.
        /// </summary>
        public void Play(ulong delay) { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void Pause() { isPlaying = false; }
        public void PlayOneShot(AudioClip clip) { }
        public void PlayOneShot(AudioClip clip, float volumeScale) { }
    }
    public class AudioListener : Behaviour { public static float volume = 1f; public static bool pause; }

    public static class RenderSettings { public static Material skybox; }

    public struct GradientColorKey { public Color color; public float time; public GradientColorKey(Color col, float time) { color = col; this.time = time; } }
    public struct GradientAlphaKey { public float alpha, time; public GradientAlphaKey(float alpha, float time) { this.alpha = alpha; this.time = time; } }
    public class Gradient
    {
        public GradientColorKey[] colorKeys = { new GradientColorKey(Color.white, 0), new GradientColorKey(Color.white, 1) };
        public GradientAlphaKey[] alphaKeys = { new GradientAlphaKey(1, 0), new GradientAlphaKey(1, 1) };
        public void SetKeys(GradientColorKey[] colorKeys, GradientAlphaKey[] alphaKeys) { this.colorKeys = colorKeys; this.alphaKeys = alphaKeys; }
        public Color Evaluate(float t)
        {
            Color c = Pick(colorKeys.Select(k => (k.time, k.color)).ToArray(), t, Color.Lerp);
            float a = Pick(alphaKeys.Select(k => (k.time, k.alpha)).ToArray(), t, Mathf.Lerp);
            return new Color(c.r, c.g, c.b, a);
        }
        static T Pick<T>((float time, T value)[] keys, float t, Func<T, T, float, T> lerp)
        {
            keys = keys.OrderBy(k => k.time).ToArray();
            if (t <= keys[0].time) return keys[0].value;
            for (int i = 1; i < keys.Length; i++)
                if (t <= keys[i].time) return lerp(keys[i - 1].value, keys[i].value, (t - keys[i - 1].time) / (keys[i].time - keys[i - 1].time));
            return keys[keys.Length - 1].value;
        }
    }

    public static class Gizmos
    {
        public static Color color;
        public static void DrawSphere(Vector3 center, float radius) { }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f, orthographicSize = 5f, nearClipPlane = 0.3f, farClipPlane = 1000f, depth;
        public bool orthographic;
        public Color backgroundColor;
        public int cullingMask = -1;
        public float aspect { get { return (float)Screen.width / Screen.height; } }
        public int pixelWidth { get { return Screen.width; } }
        public int pixelHeight { get { return Screen.height; } }

        public static Camera main
        {
            get { return GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); }
        }
        public static Camera[] allCameras
        {
            get { return Object.FindObjectsOfType(typeof(Camera)).Cast<Camera>().Where(c => c.enabled).ToArray(); }
        }

        Vector2 Scale { get { float h = orthographic ? orthographicSize : Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad); return new Vector2(h * aspect, h); } }
        Vector2 Ndc(Vector3 screen) { return new Vector2(screen.x / Screen.width * 2 - 1, screen.y / Screen.height * 2 - 1); }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 l = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            Vector2 s = Scale;
            float d = orthographic ? 1f : l.z;
            if (Mathf.Abs(d) < 1e-6f) d = 1e-6f;
            return new Vector3((l.x / d / s.x + 1) * 0.5f * Screen.width, (l.y / d / s.y + 1) * 0.5f * Screen.height, l.z);
        }
        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            Vector3 s = WorldToScreenPoint(p);
            return new Vector3(s.x / Screen.width, s.y / Screen.height, s.z);
        }
        public Vector3 ScreenToWorldPoint(Vector3 screen)
        {
            Vector2 n = Ndc(screen), s = Scale;
            float d = orthographic ? 1f : screen.z;
            return transform.position + transform.rotation * new Vector3(n.x * s.x * d, n.y * s.y * d, screen.z);
        }
        public Ray ScreenPointToRay(Vector3 screen)
        {
            Vector2 n = Ndc(screen), s = Scale;
            if (orthographic) return new Ray(transform.position + transform.rotation * new Vector3(n.x * s.x, n.y * s.y, 0), transform.forward);
            return new Ray(transform.position, transform.rotation * new Vector3(n.x * s.x, n.y * s.y, 1));
        }
    }

    public class GUIStyle { }
    public class GUISkin : Object { }
    public static class GUI
    {
        public static GUISkin skin;
        /// <summary>What OnGUI drew in the last frame: kind, screen rect (top-left origin) and text.</summary>
        public static readonly List<(string kind, Rect rect, string text)> drawn = new List<(string, Rect, string)>();
        static readonly List<(string, Rect, string)> drawing = new List<(string, Rect, string)>();
        internal static void BeginFrame() { drawing.Clear(); }
        internal static void EndFrame() { drawn.Clear(); drawn.AddRange(drawing); }

        static Vector2 Pointer { get { return new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y); } }
        public static void Label(Rect position, string text) { drawing.Add(("Label", position, text)); }
        public static void Label(Rect position, string text, GUIStyle style) { Label(position, text); }
        public static bool Button(Rect position, string text)
        {
            drawing.Add(("Button", position, text));
            // True on the frame the left button goes down inside the rect, whereas a Unity button
            // reports its click on release.
            return Input.GetMouseButtonDown(0) && position.Contains(Pointer);
        }
        public static bool Button(Rect position, string text, GUIStyle style) { return Button(position, text); }
        public static string TextField(Rect position, string text)
        {
            text = text ?? "";
            // There is no keyboard focus: every field drawn this frame takes all typed characters.
            foreach (char c in Input.inputString)
                text = c == '\b' ? (text.Length > 0 ? text.Substring(0, text.Length - 1) : text) : c == '\n' || c == '\r' ? text : text + c;
            drawing.Add(("TextField", position, text));
            return text;
        }
        public static string TextField(Rect position, string text, int maxLength)
        {
            text = TextField(position, text);
            return text.Length > maxLength ? text.Substring(0, maxLength) : text;
        }
    }

    /// <summary>A real HTTP GET; the standard http_proxy setting routes it (to the score server stand-in).</summary>
    public class WWW
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        public readonly string url;
        public string text = "", error;
        public bool isDone;
        public WWW(string url)
        {
            this.url = url;
            try
            {
                // A host the code names is reached only through the proxy (the stand-in): without one it fails as offline.
                var uri = new Uri(url);
                if (!uri.IsLoopback && (HttpClient.DefaultProxy.IsBypassed(uri) || HttpClient.DefaultProxy.GetProxy(uri) == null))
                    throw new HttpRequestException("no http_proxy set: the score server is not reached");
                // Blocks in the constructor, so isDone is already true when it returns; Unity's
                // WWW completes over later frames.
                HttpResponseMessage r = client.GetAsync(url).GetAwaiter().GetResult();
                text = r.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                if (!r.IsSuccessStatusCode) error = (int)r.StatusCode + " " + r.ReasonPhrase;
            }
            catch (Exception e) { error = e.InnerException?.Message ?? e.Message; }
            isDone = true;
        }
        public static string EscapeURL(string s) { return Uri.EscapeDataString(s ?? "").Replace("%20", "+"); }
    }
}

namespace UnityEngine.UI
{
    /// <summary>The uGUI text element; the game names the namespace only.</summary>
    public class Text : Component { public string text = ""; }
}
