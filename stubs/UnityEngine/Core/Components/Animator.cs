// Stand-in for the Unity engine (UnityEngine): Animator. No curves are played; the Animator keeps its
// parameters and, per layer, the state it is in and for how long. A state lasts the length of the
// controller's clip of the same name (0 when there is none); a clip that loops keeps the state, otherwise
// the state stays at its end (normalizedTime >= 1), or, where a default state is set, stays one more
// update there and then leaves to the default state, as a state with an exit transition does. Animators update each frame after the coroutines.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum AnimatorUpdateMode
    {
        Normal,
        AnimatePhysics,
        UnscaledTime
    }

    public struct AnimatorStateInfo
    {
        internal string Name;
        internal string Tag;
        internal float Length;
        internal float NormalizedTime;
        internal bool Loop;
        internal float Speed;

        public int shortNameHash { get { return Animator.StringToHash(Name ?? string.Empty); } }
        /// <summary>
        /// The path always starts with "Base Layer.", whichever layer the info came from; in Unity
        /// the prefix is that layer's own name.
        /// </summary>
        public int fullPathHash { get { return Animator.StringToHash("Base Layer." + Name); } }
        public float normalizedTime { get { return NormalizedTime; } }
        public float length { get { return Length; } }
        public float speed { get { return Speed; } }
        public bool loop { get { return Loop; } }

        // Unity accepts the short name or the full path ("Layer.State").
        public bool IsName(string name)
        {
            if (Name == null)
            {
                return false;
            }
            return name == Name || name.EndsWith("." + Name, StringComparison.Ordinal) || Animator.StringToHash(name) == shortNameHash;
        }
    }

    public abstract class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }

        /// <summary>
        /// Never called in this stub: Enter runs only OnStateEnter and OnStateExit, whereas Unity
        /// calls OnStateUpdate each frame while the state is active.
        /// </summary>
        public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }

        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }
    }

    public class Animator : Behaviour
    {
        private sealed class Layer
        {
            public string State;
            public float Time;
            public float Length;
            public bool Loop;
            public bool Finished;
        }

        private static readonly List<Animator> _all = new List<Animator>();
        private static readonly Dictionary<string, int> _hashes = new Dictionary<string, int>();

        [SerializeField] private RuntimeAnimatorController _controller;
        [SerializeField] private float _speed = 1f;
        [SerializeField] private string _defaultState;
        private readonly Dictionary<string, object> _parameters = new Dictionary<string, object>();
        private readonly Dictionary<int, Layer> _layers = new Dictionary<int, Layer>();
        private readonly List<StateMachineBehaviour> _behaviours = new List<StateMachineBehaviour>();

        public Animator()
        {
            _all.Add(this);
        }

        // Stand-in only: the state a layer starts in and returns to (Unity's default state). Unity keeps it in
        // the controller asset, which a copy shares, so a copy keeps it too.
        public string defaultState
        {
            get { return _defaultState; }
            set { _defaultState = value; }
        }

        public RuntimeAnimatorController runtimeAnimatorController
        {
            get { return _controller; }
            set { _controller = value; }
        }

        public float speed
        {
            get { return _speed; }
            set { _speed = value; }
        }

        public AnimatorUpdateMode updateMode { get; set; }

        public static int StringToHash(string name)
        {
            // A stable hash (FNV-1a), the same for the same name as Unity's is.
            int hash;
            if (_hashes.TryGetValue(name, out hash))
            {
                return hash;
            }
            unchecked
            {
                var h = (int)2166136261;
                foreach (var c in name)
                {
                    h = (h ^ c) * 16777619;
                }
                hash = h;
            }
            _hashes[name] = hash;
            return hash;
        }

        private string NameOfHash(int hash)
        {
            foreach (var pair in _hashes)
            {
                if (pair.Value == hash)
                {
                    return pair.Key;
                }
            }
            return hash.ToString();
        }

        // ---- parameters -------------------------------------------------------------------

        private T Get<T>(string name)
        {
            object v;
            return _parameters.TryGetValue(name, out v) && v is T ? (T)v : default(T);
        }

        /// <summary>
        /// Any name is stored here, whether or not the controller defines it, while Unity ignores a
        /// parameter it does not have and logs a warning. An id goes through NameOfHash, so it
        /// reaches the same entry as the name only after StringToHash has been called with that
        /// name; otherwise the value is kept under the number's text.
        /// </summary>
        public void SetBool(string name, bool value) { _parameters[name] = value; }
        public void SetBool(int id, bool value) { SetBool(NameOfHash(id), value); }
        public bool GetBool(string name) { return Get<bool>(name); }
        public bool GetBool(int id) { return GetBool(NameOfHash(id)); }
        public void SetInteger(string name, int value) { _parameters[name] = value; }
        public void SetInteger(int id, int value) { SetInteger(NameOfHash(id), value); }
        public int GetInteger(string name) { return Get<int>(name); }
        public int GetInteger(int id) { return GetInteger(NameOfHash(id)); }
        public void SetFloat(string name, float value) { _parameters[name] = value; }
        public void SetFloat(int id, float value) { SetFloat(NameOfHash(id), value); }
        public float GetFloat(string name) { return Get<float>(name); }
        public float GetFloat(int id) { return GetFloat(NameOfHash(id)); }

        // A trigger stays set until the controller would use it; with no graph here, until reset.
        public void SetTrigger(string name) { _parameters["trigger:" + name] = true; }
        public void SetTrigger(int id) { SetTrigger(NameOfHash(id)); }
        public void ResetTrigger(string name) { _parameters.Remove("trigger:" + name); }
        public void ResetTrigger(int id) { ResetTrigger(NameOfHash(id)); }

        // ---- states -----------------------------------------------------------------------

        public void Play(string stateName)
        {
            Play(stateName, -1, float.NegativeInfinity);
        }

        public void Play(string stateName, int layer)
        {
            Play(stateName, layer, float.NegativeInfinity);
        }

        public void Play(string stateName, int layer, float normalizedTime)
        {
            // A layer of -1 plays on layer 0 here, whereas Unity takes it as the first layer that
            // holds the state. Any state name is entered, even one the controller lacks, which
            // Unity refuses with a warning.
            var index = layer < 0 ? 0 : layer;
            var l = LayerAt(index);
            if (l.State == StripLayer(stateName) && float.IsNegativeInfinity(normalizedTime) && !l.Finished)
            {
                return;
            }
            Enter(index, StripLayer(stateName), float.IsNegativeInfinity(normalizedTime) ? 0f : normalizedTime);
        }

        public void Play(int stateNameHash, int layer = -1, float normalizedTime = float.NegativeInfinity)
        {
            Play(NameOfHash(stateNameHash), layer, normalizedTime);
        }

        // States switch at once here (no cross-fades), so a layer is never between two states.
        public bool IsInTransition(int layerIndex)
        {
            LayerAt(layerIndex);
            return false;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            var l = LayerAt(layerIndex);
            return new AnimatorStateInfo
            {
                Name = l.State,
                Length = l.Length,
                Loop = l.Loop,
                Speed = _speed,
                NormalizedTime = l.Length > 0f ? l.Time / l.Length : (l.Finished || l.Time > 0f ? 1f : 0f)
            };
        }

        public void Update(float deltaTime)
        {
            Advance(deltaTime);
        }

        public T[] GetBehaviours<T>() where T : StateMachineBehaviour
        {
            var list = new List<T>();
            foreach (var b in _behaviours)
            {
                if (b is T)
                {
                    list.Add((T)b);
                }
            }
            return list.ToArray();
        }

        // Stand-in only: Unity makes these from the controller asset; here the start adds them.
        public T AddStateMachineBehaviour<T>() where T : StateMachineBehaviour
        {
            var b = ScriptableObject.CreateInstance<T>();
            _behaviours.Add(b);
            return b;
        }

        private static string StripLayer(string stateName)
        {
            var dot = stateName.LastIndexOf('.');
            return dot >= 0 && stateName.StartsWith("Base Layer.", StringComparison.Ordinal) ? stateName.Substring(dot + 1) : stateName;
        }

        /// <summary>
        /// A layer index not used before makes a new, empty layer instead of the invalid-layer
        /// error Unity reports; only layer 0 starts in defaultState.
        /// </summary>
        private Layer LayerAt(int index)
        {
            Layer l;
            if (!_layers.TryGetValue(index, out l))
            {
                l = new Layer();
                _layers[index] = l;
                if (!string.IsNullOrEmpty(defaultState) && index == 0)
                {
                    SetState(l, defaultState, 0f);
                }
            }
            return l;
        }

        private AnimationClip ClipNamed(string name)
        {
            if (_controller == null || name == null)
            {
                return null;
            }
            foreach (var clip in _controller.animationClips)
            {
                if (clip != null && clip.name == name)
                {
                    return clip;
                }
            }
            return null;
        }

        private void SetState(Layer l, string state, float normalizedTime)
        {
            var clip = ClipNamed(state);
            l.State = state;
            l.Length = clip != null ? clip.length : 0f;
            l.Loop = clip != null && clip.isLooping;
            l.Time = normalizedTime * l.Length;
            l.Finished = false;
        }

        private void Enter(int index, string state, float normalizedTime)
        {
            var l = LayerAt(index);
            if (l.State != null)
            {
                var old = GetCurrentAnimatorStateInfo(index);
                foreach (var b in _behaviours.ToArray())
                {
                    b.OnStateExit(this, old, index);
                }
            }
            SetState(l, state, normalizedTime);
            if (state != null)
            {
                var info = GetCurrentAnimatorStateInfo(index);
                foreach (var b in _behaviours.ToArray())
                {
                    b.OnStateEnter(this, info, index);
                }
            }
        }

        private void Advance(float deltaTime)
        {
            foreach (var pair in new List<KeyValuePair<int, Layer>>(_layers))
            {
                var l = pair.Value;
                if (l.State == null)
                {
                    continue;
                }
                if (l.Finished)
                {
                    // With no default state to return to, the state stays at its end, as Unity keeps it.
                    if (!string.IsNullOrEmpty(defaultState) && defaultState != l.State)
                    {
                        Enter(pair.Key, defaultState, 0f);
                    }
                    continue;
                }
                l.Time += deltaTime * _speed;
                if (!l.Loop && l.Time >= l.Length)
                {
                    l.Time = Math.Max(l.Time, l.Length);
                    l.Finished = true;
                }
            }
            if (gameObject != null)
            {
                foreach (var c in gameObject.ComponentList.ToArray())
                {
                    var mb = c as MonoBehaviour;
                    if (mb != null && mb.EnableCalled)
                    {
                        LifeCycle.CallIfPresent(mb, "OnAnimatorMove");
                    }
                }
            }
        }

        // Called by the frame loop once a frame.
        internal static void UpdateAll()
        {
            _all.RemoveAll(a => a.IsDestroyed);
            foreach (var a in _all.ToArray())
            {
                if (a.gameObject != null && a.isActiveAndEnabled)
                {
                    // AnimatePhysics advances by the frame's deltaTime here, just as Normal does,
                    // whereas Unity steps such an Animator with the physics update.
                    a.Advance(a.updateMode == AnimatorUpdateMode.UnscaledTime ? Time.unscaledDeltaTime : Time.deltaTime);
                }
            }
        }
    }
}
