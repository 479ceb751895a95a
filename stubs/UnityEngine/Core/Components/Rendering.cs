// Stand-in for the Unity engine (UnityEngine): cameras, renderers, lights and the canvas parts as plain
// components that hold their values. Nothing is drawn; the screen maths (camera rays, points) is computed.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum CameraClearFlags
    {
        Skybox = 1,
        Color = 2,
        SolidColor = 2,
        Depth = 3,
        Nothing = 4
    }

    public enum RenderMode
    {
        ScreenSpaceOverlay,
        ScreenSpaceCamera,
        WorldSpace
    }

    public class Camera : Behaviour
    {
        private static readonly List<Camera> _all = new List<Camera>();

        [SerializeField] private float _orthographicSize = 5f;
        [SerializeField] private bool _orthographic;
        [SerializeField] private float _fieldOfView = 60f;
        [SerializeField] private Rect _rect = new Rect(0f, 0f, 1f, 1f);
        [SerializeField] private float _aspect = -1f;

        public Camera()
        {
            _all.Add(this);
            nearClipPlane = 0.3f;
            farClipPlane = 1000f;
            backgroundColor = new Color(0.19f, 0.3f, 0.47f, 0f);
            clearFlags = CameraClearFlags.Skybox;
            cullingMask = -1;
        }

        // The first enabled camera tagged MainCamera, as in Unity.
        public static Camera main
        {
            get
            {
                _all.RemoveAll(c => c.IsDestroyed);
                return _all.Find(c => c.gameObject != null && c.isActiveAndEnabled && c.gameObject.CompareTag("MainCamera"));
            }
        }

        /// <summary>
        /// Here this is always the same camera as main, while Unity's Camera.current is the camera
        /// being rendered and is null outside rendering callbacks.
        /// </summary>
        public static Camera current
        {
            get { return main; }
        }

        public static Camera[] allCameras
        {
            get
            {
                _all.RemoveAll(c => c.IsDestroyed);
                return _all.FindAll(c => c.gameObject != null && c.isActiveAndEnabled).ToArray();
            }
        }

        public float depth { get; set; }
        public float nearClipPlane { get; set; }
        public float farClipPlane { get; set; }
        public Color backgroundColor { get; set; }
        public CameraClearFlags clearFlags { get; set; }
        public int cullingMask { get; set; }
        public RenderTexture targetTexture { get; set; }

        public bool orthographic
        {
            get { return _orthographic; }
            set { _orthographic = value; }
        }

        public float orthographicSize
        {
            get { return _orthographicSize; }
            set { _orthographicSize = value; }
        }

        public float fieldOfView
        {
            get { return _fieldOfView; }
            set { _fieldOfView = value; }
        }

        // Normalized viewport rect on the screen.
        public Rect rect
        {
            get { return _rect; }
            set { _rect = value; }
        }

        public Rect pixelRect
        {
            get
            {
                var w = targetTexture != null ? targetTexture.width : Screen.width;
                var h = targetTexture != null ? targetTexture.height : Screen.height;
                return new Rect(_rect.x * w, _rect.y * h, _rect.width * w, _rect.height * h);
            }
        }

        public int pixelWidth
        {
            get { return (int)pixelRect.width; }
        }

        public int pixelHeight
        {
            get { return (int)pixelRect.height; }
        }

        public float aspect
        {
            get
            {
                if (_aspect > 0f)
                {
                    return _aspect;
                }
                return pixelHeight > 0 ? (float)pixelWidth / pixelHeight : 1f;
            }
            set { _aspect = value; }
        }

        public void ResetAspect()
        {
            _aspect = -1f;
        }

        // Half extents of the view at a given distance in front of the camera.
        private Vector2 HalfExtents(float distance)
        {
            var halfHeight = _orthographic ? _orthographicSize : distance * Mathf.Tan(_fieldOfView * 0.5f * Mathf.Deg2Rad);
            return new Vector2(halfHeight * aspect, halfHeight);
        }

        public Vector3 ScreenToViewportPoint(Vector3 position)
        {
            var r = pixelRect;
            return new Vector3((position.x - r.x) / r.width, (position.y - r.y) / r.height, position.z);
        }

        public Vector3 ViewportToScreenPoint(Vector3 position)
        {
            var r = pixelRect;
            return new Vector3(position.x * r.width + r.x, position.y * r.height + r.y, position.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            var half = HalfExtents(position.z);
            var local = new Vector3((position.x * 2f - 1f) * half.x, (position.y * 2f - 1f) * half.y, position.z);
            return transform.position + transform.rotation * local;
        }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            var local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            var half = HalfExtents(local.z);
            return new Vector3(
                half.x != 0f ? (local.x / half.x + 1f) * 0.5f : 0.5f,
                half.y != 0f ? (local.y / half.y + 1f) * 0.5f : 0.5f,
                local.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return ViewportToWorldPoint(ScreenToViewportPoint(position));
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            return ViewportToScreenPoint(WorldToViewportPoint(position));
        }

        public Ray ViewportPointToRay(Vector3 position)
        {
            if (_orthographic)
            {
                var origin = ViewportToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
                return new Ray(origin, transform.forward);
            }
            var far = ViewportToWorldPoint(new Vector3(position.x, position.y, 1f));
            return new Ray(transform.position, far - transform.position);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            return ViewportPointToRay(ScreenToViewportPoint(position));
        }
    }

    public class Renderer : Component
    {
        [SerializeField] private Material[] _materials = new Material[0];
        [SerializeField] private bool _enabled = true;

        public bool enabled
        {
            get { return _enabled; }
            set { _enabled = value; }
        }

        public bool isVisible
        {
            // Only the enabled flag and active state are checked, while Unity's isVisible is true
            // only when some camera actually sees the renderer's bounds.
            get { return _enabled && gameObject.activeInHierarchy; }
        }

        public string sortingLayerName
        {
            get { return SortingLayer.IDToName(sortingLayerID); }
            set { sortingLayerID = SortingLayer.NameToID(value); }
        }

        public int sortingLayerID { get; set; }

        public int sortingOrder { get; set; }

        public Material material
        {
            // Returns the shared first material, while Unity's material getter first makes a copy
            // owned by this renderer and returns that.
            get { return _materials.Length > 0 ? _materials[0] : null; }
            set { _materials = new[] { value }; }
        }

        public Material[] materials
        {
            // The stored array itself is returned, so writes into it change the renderer, while
            // Unity returns a new array of per-renderer material copies.
            get { return _materials; }
            set { _materials = value ?? new Material[0]; }
        }

        public Bounds bounds
        {
            // Always a zero-size box at the transform's position, while Unity gives the
            // world-space box around the mesh or sprite.
            get { return new Bounds(transform.position, Vector3.zero); }
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SpriteRenderer : Renderer
    {
        [SerializeField] private Sprite _sprite;
        [SerializeField] private Color _color = Color.white;

        public Sprite sprite
        {
            get { return _sprite; }
            set { _sprite = value; }
        }

        public Color color
        {
            get { return _color; }
            set { _color = value; }
        }

        public Vector2 size { get; set; }
    }

    public class Light : Behaviour
    {
        [SerializeField] private Color _color = Color.white;
        [SerializeField] private float _intensity = 1f;

        public Color color
        {
            get { return _color; }
            set { _color = value; }
        }
    }

    // Sorting layers are named in the project settings; here a name gets an id the first time it is used.
    public struct SortingLayer
    {
        private static readonly List<string> _names = new List<string> { "Default" };

        public static int NameToID(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return 0;
            }
            var i = _names.IndexOf(name);
            if (i < 0)
            {
                _names.Add(name);
                i = _names.Count - 1;
            }
            return i;
        }

        public static string IDToName(int id)
        {
            return id >= 0 && id < _names.Count ? _names[id] : string.Empty;
        }
    }

    public struct LayerMask
    {
        private static readonly string[] _builtIn = { "Default", "TransparentFX", "Ignore Raycast", string.Empty, "Water", "UI" };
        private static readonly List<string> _names = new List<string>(_builtIn);

        private int _mask;

        public int value
        {
            get { return _mask; }
            set { _mask = value; }
        }

        public static implicit operator int(LayerMask mask)
        {
            return mask._mask;
        }

        public static implicit operator LayerMask(int intVal)
        {
            return new LayerMask { _mask = intVal };
        }

        // User layers (8 and up) are numbered as names are first asked for.
        public static int NameToLayer(string layerName)
        {
            // Unknown names are added as new layers here, where Unity returns -1. With the six
            // built-in names, padding to eight makes the first new name layer 8, and an empty name
            // matches the blank built-in entry and gives 3.
            var i = _names.IndexOf(layerName);
            if (i >= 0)
            {
                return i;
            }
            while (_names.Count < 8)
            {
                _names.Add(string.Empty);
            }
            if (_names.Count >= 32)
            {
                return -1;
            }
            _names.Add(layerName);
            return _names.Count - 1;
        }

        public static int GetMask(params string[] layerNames)
        {
            var mask = 0;
            foreach (var n in layerNames)
            {
                var layer = NameToLayer(n);
                if (layer >= 0)
                {
                    // Because NameToLayer creates layers, an unknown name sets a new bit here,
                    // while Unity's GetMask leaves it out.
                    mask |= 1 << layer;
                }
            }
            return mask;
        }
    }

    public sealed class Canvas : Behaviour
    {
        [SerializeField] private RenderMode _renderMode;
        [SerializeField] private int _sortingOrder;
        [SerializeField] private bool _overrideSorting;
        [SerializeField] private float _scaleFactor = 1f;
        [SerializeField] private Camera _worldCamera;
        [SerializeField] private int _sortingLayerID;

        public RenderMode renderMode
        {
            get { return _renderMode; }
            set { _renderMode = value; }
        }

        public int sortingOrder
        {
            get { return _sortingOrder; }
            set { _sortingOrder = value; }
        }

        public bool overrideSorting
        {
            get { return _overrideSorting; }
            set { _overrideSorting = value; }
        }

        public int sortingLayerID
        {
            get { return _sortingLayerID; }
            set { _sortingLayerID = value; }
        }

        public string sortingLayerName
        {
            get { return SortingLayer.IDToName(_sortingLayerID); }
            set { _sortingLayerID = SortingLayer.NameToID(value); }
        }

        public float scaleFactor
        {
            get { return _scaleFactor; }
            set { _scaleFactor = value; }
        }

        public bool isRootCanvas
        {
            get { return transform.parent == null || transform.parent.GetComponentInParent<Canvas>() == null; }
        }
    }

    public sealed class CanvasGroup : Behaviour
    {
        [SerializeField] private float _alpha = 1f;
        [SerializeField] private bool _interactable = true;
        [SerializeField] private bool _blocksRaycasts = true;
        [SerializeField] private bool _ignoreParentGroups;

        public float alpha
        {
            get { return _alpha; }
            set { _alpha = Mathf.Clamp01(value); }
        }

        public bool interactable
        {
            get { return _interactable; }
            set { _interactable = value; }
        }

        public bool blocksRaycasts
        {
            get { return _blocksRaycasts; }
            set { _blocksRaycasts = value; }
        }

        public bool ignoreParentGroups
        {
            get { return _ignoreParentGroups; }
            set { _ignoreParentGroups = value; }
        }
    }

    public static class RectTransformUtility
    {
        // With no camera (overlay canvas) world space is screen space, as in Unity.
        public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint)
        {
            return cam == null ? (Vector2)worldPoint : (Vector2)cam.WorldToScreenPoint(worldPoint);
        }

        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            if (cam == null)
            {
                worldPoint = new Vector3(screenPoint.x, screenPoint.y, rect.position.z);
                return true;
            }
            var ray = cam.ScreenPointToRay(screenPoint);
            var normal = rect.rotation * Vector3.back;
            var denom = Vector3.Dot(ray.direction, normal);
            if (Mathf.Abs(denom) < 1e-6f)
            {
                worldPoint = Vector3.zero;
                return false;
            }
            var t = Vector3.Dot(rect.position - ray.origin, normal) / denom;
            worldPoint = ray.GetPoint(t);
            return true;
        }

        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            Vector3 world;
            if (!ScreenPointToWorldPointInRectangle(rect, screenPoint, cam, out world))
            {
                localPoint = Vector2.zero;
                return false;
            }
            localPoint = rect.InverseTransformPoint(world);
            return true;
        }

        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint)
        {
            return RectangleContainsScreenPoint(rect, screenPoint, null);
        }

        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam)
        {
            Vector2 local;
            return ScreenPointToLocalPointInRectangle(rect, screenPoint, cam, out local) && rect.rect.Contains(local);
        }
    }

    // Drawing calls: nothing is drawn, the target keeps its size.
    public static class Graphics
    {
        /// <summary>
        /// Unity copies source into dest through a shader, while here dest's contents stay
        /// unchanged.
        /// </summary>
        public static void Blit(Texture source, RenderTexture dest)
        {
        }

        public static void Blit(Texture source, RenderTexture dest, Material mat)
        {
        }

        public static void Blit(Texture source, Material mat)
        {
        }
    }

    public static class GL
    {
        /// <summary>
        /// Empty here, while Unity clears the depth and/or colour of the active render target.
        /// </summary>
        public static void Clear(bool clearDepth, bool clearColor, Color backgroundColor)
        {
        }

        public static void Clear(bool clearDepth, bool clearColor, Color backgroundColor, float depth)
        {
        }
    }
}
