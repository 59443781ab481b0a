// Stand-in for Unity's rendering, audio, platform and storage types (UnityEngine). Nothing is
// drawn or heard: renderers keep their colours and materials, textures keep their size and
// write real PNG files, audio sources play for their clip's length, and the Android plug-in
// and movie calls are logged.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class Material : Object
    {
        public Color color = Color.white;
        public Texture mainTexture;
        Dictionary<string, Vector4> vectors = new Dictionary<string, Vector4>();
        Dictionary<string, float> floats = new Dictionary<string, float>();

        public Material() { }

        public Material(Material source)
        {
            color = source.color;
            mainTexture = source.mainTexture;
            vectors = new Dictionary<string, Vector4>(source.vectors);
            floats = new Dictionary<string, float>(source.floats);
        }

        public Vector4 GetVector(string property) { vectors.TryGetValue(property, out Vector4 v); return v; }
        public void SetVector(string property, Vector4 v) { vectors[property] = v; }
        public float GetFloat(string property) { floats.TryGetValue(property, out float f); return f; }
        public void SetFloat(string property, float f) { floats[property] = f; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        Material own = new Material();

        public Material material { get { return own; } set { own = value; } }
        internal override void OnCloned() { own = new Material(own); }
        internal virtual Color Tint { get { return own.color; } set { own.color = value; } }
    }

    public class MeshRenderer : Renderer { }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
        internal override Color Tint { get { return color; } set { color = value; } }
    }

    public class Texture : Object
    {
        public virtual int width { get; protected set; }
        public virtual int height { get; protected set; }
    }

    public enum TextureFormat { RGB24 }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain, bool linear = false) : this(width, height) { }

        /// <summary>As on a device: the screen is readable only at the end of a frame, and only within
        /// the screen and this texture; otherwise an error is logged.</summary>
        public void ReadPixels(Rect source, int destX, int destY)
        {
            // Only the checks are made and no pixels are copied into the texture, whereas Unity's
            // ReadPixels fills it from the screen.
            if (!Engine.endOfFrame) Debug.LogError("ReadPixels called outside the end of a frame");
            if (source.x < 0 || source.y < 0 || source.x + source.width > Screen.width || source.y + source.height > Screen.height
                || destX + source.width > width || destY + source.height > height)
                Debug.LogError("ReadPixels out of bounds");
        }
        /// <summary>
        /// Empty here; Unity uploads the changed pixels to the graphics card.
        /// </summary>
        public void Apply() { }

        /// <summary>A real PNG of this size; the pixels are blank (black, opaque).</summary>
        public byte[] EncodeToPNG()
        {
            var png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
            var header = new MemoryStream();
            Int(header, width); Int(header, height);
            header.Write(new byte[] { 8, 2, 0, 0, 0 }, 0, 5);
            Chunk(png, "IHDR", header.ToArray());
            var raw = new MemoryStream();
            using (var z = new ZLibStream(raw, CompressionLevel.Fastest, true))
                for (int y = 0; y < height; y++) z.Write(new byte[1 + width * 3], 0, 1 + width * 3);
            Chunk(png, "IDAT", raw.ToArray());
            Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        /// <summary>Takes the size from PNG bytes; false for anything else.</summary>
        public bool LoadImage(byte[] data)
        {
            // Unity's LoadImage also takes JPG and decodes the pixels; this one accepts only PNG
            // and keeps just the width and height.
            if (data == null || data.Length < 24 || data[1] != 'P' || data[2] != 'N' || data[3] != 'G') return false;
            width = data[16] << 24 | data[17] << 16 | data[18] << 8 | data[19];
            height = data[20] << 24 | data[21] << 16 | data[22] << 8 | data[23];
            return true;
        }

        static void Int(Stream s, int v) { s.Write(new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v }, 0, 4); }

        static void Chunk(Stream s, string type, byte[] data)
        {
            Int(s, data.Length);
            byte[] body = type.Select(c => (byte)c).Concat(data).ToArray();
            s.Write(body, 0, body.Length);
            uint crc = 0xFFFFFFFF;
            foreach (byte b in body)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
            }
            Int(s, (int)~crc);
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        /// <summary>
        /// rect and pivot are dropped here; Unity's sprite uses them for its area and its origin.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { texture = texture }; }
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, int> integers = new Dictionary<string, int>();
        public string lastTrigger;
        /// <summary>
        /// Only the last trigger name is stored and no state machine runs, unlike Unity's Animator.
        /// </summary>
        public void SetTrigger(string name) { lastTrigger = name; }
        public void SetInteger(string name, int value) { integers[name] = value; }
        public int GetInteger(string name) { integers.TryGetValue(name, out int v); return v; }
    }

    public class ParticleSystem : Component
    {
        internal int emitted;
        public void Emit(int count) { emitted += count; }
        public void Stop() { emitted = 0; }
    }

    public class AudioClip : Object
    {
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, length = (float)lengthSamples / frequency };
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool loop;
        double playingUntil = double.MinValue;

        public bool isPlaying { get { return clip != null && Engine.now < playingUntil; } }
        public void Play() { Play(0); }
        public void Play(ulong delay) { playingUntil = clip == null ? double.MinValue : loop ? double.MaxValue : Engine.now + delay / 44100.0 + clip.length; }
        public void Stop() { playingUntil = double.MinValue; }
        /// <summary>
        /// Same as Stop here, losing the playback position; Unity's Pause keeps it for UnPause.
        /// </summary>
        public void Pause() { playingUntil = double.MinValue; }
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    public enum FullScreenMovieControlMode { Full, Minimal, CancelOnInput, Hidden }

    public static class Handheld
    {
        public static void PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode)
        {
            Debug.Log("Handheld.PlayFullScreenMovie " + path + " " + controlMode);
        }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Held only in memory for the life of the process; Unity writes PlayerPrefs to disk so
        /// they last between runs.
        /// </summary>
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static string GetString(string key, string defaultValue = "") { return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
        public static void DeleteAll() { values.Clear(); }
    }

    public static class Application
    {
        public static int targetFrameRate = -1;
        public static string loadedLevelName { get { return SceneManagement.SceneManager.GetActiveScene().name; } }

        public static string persistentDataPath
        {
            get { return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "unity-standin")).FullName; }
        }

        public static void LoadLevel(string name) { SceneManagement.SceneManager.LoadScene(name); }
        /// <summary>
        /// Loads at the end of the frame, like LoadScene, and returns nothing, whereas Unity's
        /// returns an AsyncOperation and loads in the background.
        /// </summary>
        public static void LoadLevelAsync(string name) { SceneManagement.SceneManager.LoadScene(name); }
        /// <summary>
        /// Only logged; Unity hands the link to the system's browser or handler.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("Application.OpenURL " + url); }
    }

    public static class SystemInfo
    {
        /// <summary>
        /// Returns the machine name, the same value as deviceName; Unity gives a separate unique
        /// identifier.
        /// </summary>
        public static string deviceUniqueIdentifier { get { return Environment.MachineName; } }
        public static string deviceName { get { return Environment.MachineName; } }
        public static string deviceModel { get { return Environment.OSVersion.Platform.ToString(); } }
    }

    /// <summary>file:// reads the file; http(s) is fetched with HttpClient.</summary>
    public class WWW
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        readonly Task<byte[]> fetch;
        readonly string url;

        public WWW(string url)
        {
            this.url = url;
            fetch = url.StartsWith("file://")
                ? Task.FromResult(File.Exists(url.Substring(7)) ? File.ReadAllBytes(url.Substring(7)) : null)
                : Task.Run(() => client.GetByteArrayAsync(url));
        }

        public bool isDone { get { return fetch.IsCompleted; } }
        public byte[] bytes { get { return isDone && error == null ? fetch.Result : new byte[0]; } }

        public string error
        {
            get
            {
                if (!isDone) return null;
                if (fetch.IsFaulted) return fetch.Exception.InnerException.Message;
                return fetch.Result == null ? "Couldn't open file " + url : null;
            }
        }

        public Texture2D texture
        {
            get
            {
                var t = new Texture2D(8, 8);
                t.LoadImage(bytes);
                return t;
            }
        }
    }

    /// <summary>The Android plug-in bridge: each call is logged; answers are empty.</summary>
    public class AndroidJavaObject
    {
        protected readonly string className;

        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
            if (args.Length > 0) Log("new", args);
        }

        protected void Log(string method, object[] args)
        {
            Debug.Log("Android " + className + "." + method + "(" + string.Join(", ", args.Select(a => a is AndroidJavaObject j ? j.className : a)) + ")");
        }

        protected static T Answer<T>()
        {
            if (typeof(T) == typeof(string)) return (T)(object)"";
            if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject("java.lang.Object");
            return default(T);
        }

        public void Call(string method, params object[] args) { Log(method, args); }
        public T Call<T>(string method, params object[] args) { Log(method, args); return Answer<T>(); }
        public void CallStatic(string method, params object[] args) { Log(method, args); }
        public T CallStatic<T>(string method, params object[] args) { Log(method, args); return Answer<T>(); }
        public T GetStatic<T>(string field) { Log(field, new object[0]); return Answer<T>(); }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public readonly Type type;
        public RequireComponent(Type type) { this.type = type; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class DisallowMultipleComponent : Attribute { }
}
