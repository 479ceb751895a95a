// Stand-in for the Unity engine (UnityEngine): small asset types as blank placeholders that keep what is set
// on them (shader, material values, clip length, text...). Nothing is drawn or played.
using System;
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
    public sealed class Shader : Object
    {
        private static readonly Dictionary<string, int> _ids = new Dictionary<string, int>();

        /// <summary>
        /// Any name gives a shader here, a new object on every call, while Unity returns null when
        /// no shader has that name.
        /// </summary>
        public static Shader Find(string name)
        {
            return new Shader { name = name };
        }

        public static int PropertyToID(string name)
        {
            int id;
            if (!_ids.TryGetValue(name, out id))
            {
                id = _ids.Count + 1;
                _ids[name] = id;
            }
            return id;
        }

        internal static string NameOf(int id)
        {
            foreach (var pair in _ids)
            {
                if (pair.Value == id)
                {
                    return pair.Key;
                }
            }
            return "#" + id;
        }
    }

    public class Material : Object
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();
        private readonly List<string> _keywords = new List<string>();

        public Material(Shader shader)
        {
            this.shader = shader;
        }

        public Material(Material source)
        {
            shader = source.shader;
            name = source.name;
            foreach (var pair in source._values)
            {
                _values[pair.Key] = pair.Value;
            }
            _keywords.AddRange(source._keywords);
        }

        public Shader shader { get; set; }

        public Color color
        {
            get { return GetColor("_Color"); }
            set { SetColor("_Color", value); }
        }

        private T Get<T>(string name, T fallback)
        {
            object v;
            return _values.TryGetValue(name, out v) && v is T ? (T)v : fallback;
        }

        /// <summary>
        /// True here only once a value was set on this material or copied from its source, while
        /// Unity answers from the properties the shader declares, whether set or not.
        /// </summary>
        public bool HasProperty(string name) { return _values.ContainsKey(name); }
        public bool HasProperty(int nameID) { return HasProperty(Shader.NameOf(nameID)); }
        public void SetFloat(string name, float value) { _values[name] = value; }
        public void SetFloat(int nameID, float value) { SetFloat(Shader.NameOf(nameID), value); }
        public float GetFloat(string name) { return Get(name, 0f); }
        public float GetFloat(int nameID) { return GetFloat(Shader.NameOf(nameID)); }
        public void SetInt(string name, int value) { _values[name] = (float)value; }
        public void SetInt(int nameID, int value) { SetInt(Shader.NameOf(nameID), value); }
        public int GetInt(string name) { return (int)Get(name, 0f); }
        public void SetColor(string name, Color value) { _values[name] = value; }
        public void SetColor(int nameID, Color value) { SetColor(Shader.NameOf(nameID), value); }
        public Color GetColor(string name) { return Get(name, Color.white); }
        public Color GetColor(int nameID) { return GetColor(Shader.NameOf(nameID)); }
        public void SetVector(string name, Vector4 value) { _values[name] = value; }
        public void SetVector(int nameID, Vector4 value) { SetVector(Shader.NameOf(nameID), value); }
        public void SetTexture(string name, Texture value) { _values[name] = value; }
        public void SetTexture(int nameID, Texture value) { SetTexture(Shader.NameOf(nameID), value); }
        public Texture GetTexture(string name) { return Get<Texture>(name, null); }
        public Texture GetTexture(int nameID) { return GetTexture(Shader.NameOf(nameID)); }
    }

    public sealed class Font : Object
    {
        public Font()
        {
        }

        public Font(string name)
        {
            this.name = name;
        }

        public Material material { get; set; }
    }

    public enum AudioDataLoadState
    {
        Unloaded,
        Loading,
        Loaded,
        Failed
    }

    public sealed class AudioClip : Object
    {
        [SerializeField] private float _length;
        [SerializeField] private int _frequency = 44100;
        [SerializeField] private int _channels = 2;

        public float length { get { return _length; } }
        public int frequency { get { return _frequency; } }
        public int channels { get { return _channels; } }
        public AudioDataLoadState loadState { get; private set; }

        /// <summary>
        /// The stream argument is ignored and the clip holds no samples here, only its length:
        /// 88200 samples at 44100 Hz give 2 seconds. Unity's Create allocates lengthSamples sample
        /// frames per channel, which GetData and SetData work on.
        /// </summary>
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, _channels = channels, _frequency = frequency, _length = (float)lengthSamples / frequency, loadState = AudioDataLoadState.Loaded };
        }
    }

    public class TextAsset : Object
    {
        [SerializeField] private byte[] _bytes = new byte[0];

        public TextAsset()
        {
        }

        public TextAsset(string text)
        {
            _bytes = Encoding.UTF8.GetBytes(text ?? string.Empty);
        }

        public string text
        {
            get { return Encoding.UTF8.GetString(_bytes); }
        }

        public byte[] bytes
        {
            get { return _bytes; }
        }

        public override string ToString()
        {
            return text;
        }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            return (T)CreateInstance(typeof(T));
        }

        public static ScriptableObject CreateInstance(Type type)
        {
            var so = (ScriptableObject)Activator.CreateInstance(type, true);
            ObjectCloner.FillSerializedDefaults(so);
            LifeCycle.AwakeAsset(so);
            return so;
        }

        public static ScriptableObject CreateInstance(string className)
        {
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                foreach (var type in assembly.GetTypes())
                {
                    if (type.Name == className && typeof(ScriptableObject).IsAssignableFrom(type))
                    {
                        return CreateInstance(type);
                    }
                }
            }
            return null;
        }
    }

    public class AnimationClip : Object
    {
        [SerializeField] private float _length;

        /// <summary>
        /// Settable here and zero until set, while in Unity length is read-only and follows from
        /// the clip's keyframes.
        /// </summary>
        public float length
        {
            get { return _length; }
            set { _length = value; }
        }

        public float frameRate { get; set; } = 60f;

        public WrapMode wrapMode { get; set; }

        public bool isLooping
        {
            get { return wrapMode == WrapMode.Loop; }
        }
    }

    public enum WrapMode
    {
        Default = 0,
        Once = 1,
        Clamp = 1,
        Loop = 2,
        PingPong = 4,
        ClampForever = 8
    }

    public class RuntimeAnimatorController : Object
    {
        [SerializeField] private AnimationClip[] _animationClips = new AnimationClip[0];

        public AnimationClip[] animationClips
        {
            get { return _animationClips; }
            set { _animationClips = value; }
        }
    }
}
