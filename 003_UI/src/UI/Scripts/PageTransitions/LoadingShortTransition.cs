using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.PageTransitions
{
    /// <summary>
    /// The short loading layer shown over the screen while the game waits on the server. One layer
    /// at a time: StartLoading shows it, EndLoading hides it, unless it was made undestroyable for
    /// a wait made of several requests.
    /// </summary>
    public class LoadingShortTransition : LoadingTransition
    {
        private static LoadingShortTransition _settings;
        private static GameObject _layer;
        private static bool _isDestroyable = true;

        private void OnEnable()
        {
            _settings = this;
        }

        public static GameObject StartLoading(bool isBackgroundTransparent = false, bool loadImage = false, bool isLightLoadingPanel = false)
        {
            if (_layer == null)
            {
                _layer = CreateLayer();
            }

            // The layer's own background is hidden when the screen behind must stay visible.
            var background = _layer.GetComponent<Image>();
            if (background != null)
            {
                var color = background.color;
                color.a = isBackgroundTransparent ? 0f : (isLightLoadingPanel ? 0.3f : 0.6f);
                background.color = color;
            }

            Log(string.Format("start (image {0}, transparent {1}, light {2})", loadImage, isBackgroundTransparent, isLightLoadingPanel));
            return _layer;
        }

        /// <summary>
        /// Hides the layer. The object returned by StartLoading may be passed, or null.
        /// </summary>
        public static void EndLoading(GameObject loadingObject = null)
        {
            if (!_isDestroyable || _layer == null)
            {
                return;
            }
            if (loadingObject != null && loadingObject != _layer)
            {
                return;
            }

            Object.Destroy(_layer);
            _layer = null;
            Log("end");
        }

        public static bool IsLoading()
        {
            return _layer != null;
        }

        /// <summary>
        /// While false, EndLoading leaves the layer up.
        /// </summary>
        public static void SetDestroyable(bool isDestroyable = true)
        {
            _isDestroyable = isDestroyable;
        }

        private static GameObject CreateLayer()
        {
            GameObject layer;
            if (_settings != null && _settings._pagePrefab != null)
            {
                layer = Object.Instantiate(_settings._pagePrefab);
                Object.DontDestroyOnLoad(layer);
            }
            else
            {
                layer = new GameObject("LoadingShort");
            }

            // Callers reach the view through the returned object (AdvController hides it).
            if (layer.GetComponent<LoadingShortView>() == null)
            {
                layer.AddComponent<LoadingShortView>();
            }
            return layer;
        }

        private static void Log(string message)
        {
            if (_settings != null && _settings._displayLog)
            {
                Debug.Log("[LoadingShort] " + message);
            }
        }
    }
}
