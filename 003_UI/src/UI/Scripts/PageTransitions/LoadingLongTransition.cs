using UnityEngine;

namespace UI.Scripts.PageTransitions
{
    /// <summary>
    /// The long loading screen shown while a whole scene loads. It is built in the current scene
    /// and not kept across loads, so the scene load that follows StartLoading takes it down.
    /// </summary>
    public class LoadingLongTransition : LoadingTransition
    {
        private static LoadingLongTransition _settings;

        private void OnEnable()
        {
            _settings = this;
        }

        public static GameObject StartLoading()
        {
            GameObject screen;
            if (_settings != null && _settings._pagePrefab != null)
            {
                screen = Object.Instantiate(_settings._pagePrefab);
                _settings._pageInstance = screen;
            }
            else
            {
                screen = new GameObject("LoadingLong");
            }

            if (_settings != null && _settings._displayLog)
            {
                Debug.Log("[LoadingLong] start");
            }
            return screen;
        }
    }
}
