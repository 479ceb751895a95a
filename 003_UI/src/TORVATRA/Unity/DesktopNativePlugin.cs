using System;
using System.Collections.Generic;
using UniRx;
using UnityEngine;

namespace TORVATRA.Unity
{
    /// <summary>
    /// Stand-in for the platform SDK's native bridge (no platform SDK runs here): the user is a guest
    /// of this device, the SDK has no web views (each one comes back cancelled, so nothing is ever
    /// paid), no community and no recommended games.
    /// </summary>
    internal class DesktopNativePlugin : INativePlugin
    {
        // The guest id is made once and kept, so the same device stays the same user.
        private const string GUEST_ID_KEY = "TORVATRA.DesktopGuestId";

        public LoginInfo loginInfo
        {
            get
            {
                var guestId = PlayerPrefs.GetString(GUEST_ID_KEY, string.Empty);
                if (string.IsNullOrEmpty(guestId))
                {
                    guestId = Guid.NewGuid().ToString("N");
                    PlayerPrefs.SetString(GUEST_ID_KEY, guestId);
                    PlayerPrefs.Save();
                }
                return new LoginInfo { userId = guestId, exploitId = guestId };
            }
        }

        public SdkSettings settings
        {
            get { return new SdkSettings { developmentMode = "guest_sandbox" }; }
        }

        public SocialApiInfo socialApiInfo
        {
            get { return new SocialApiInfo(); }
        }

        public CommunityInfo communityInfo
        {
            get { return new CommunityInfo { available = false }; }
        }

        public IObservable<WebViewEvent> OpenWebViewAsObservable(WebViewPageKind kind, string url)
        {
            Debug.LogFormat("TORVATRA: no {0} view on this platform.", kind);
            return Observable.Return(new WebViewEvent
            {
                kind = WebViewEventKind.Cancelled,
                values = new List<string>(),
                message = "no web view on this platform"
            });
        }

        public void OpenGameStore()
        {
            Debug.Log("TORVATRA: no game store on this platform.");
        }

        public void OpenMyGames()
        {
            Debug.Log("TORVATRA: no game list on this platform.");
        }

        public void OpenInformation()
        {
            Debug.Log("TORVATRA: no information view on this platform.");
        }

        public void OpenTermsOfServiceView()
        {
            Debug.Log("TORVATRA: no terms of service view on this platform.");
        }

        public void OpenCommunity()
        {
            Debug.Log("TORVATRA: no community on this platform.");
        }

        public IObservable<List<RecommendedGame>> GetRecommendedGamesAsObservable()
        {
            return Observable.Return(new List<RecommendedGame>());
        }

        public void OpenRecommendedGame(string appId)
        {
            Debug.LogFormat("TORVATRA: cannot open game {0} on this platform.", appId);
        }

        public void OpenUpgradeDialogForGuest()
        {
            Debug.Log("TORVATRA: no account upgrade on this platform.");
        }

        public IObservable<Unit> ShowToastAsObservable(string message)
        {
            Debug.Log(message);
            return Observable.ReturnUnit();
        }
    }
}
