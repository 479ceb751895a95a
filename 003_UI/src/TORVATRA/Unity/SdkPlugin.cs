using System;
using UniRx;
using UnityEngine;

namespace TORVATRA.Unity
{
    /// <summary>
    /// Entry to the platform SDK: the signed-in user, the app's settings, and the SDK's own views
    /// (store, payment, settings...). Everything goes through the native bridge made by Initialize.
    /// </summary>
    public static class SdkPlugin
    {
        private static INativePlugin _nativeBridge;

        internal static INativePlugin nativeBridge
        {
            get
            {
                if (_nativeBridge == null)
                {
                    throw new InvalidOperationException("SdkPlugin.Initialize has not been called.");
                }
                return _nativeBridge;
            }
        }

        /// <summary>
        /// Safe to call more than once; the first call makes the bridge.
        /// </summary>
        public static void Initialize()
        {
            if (_nativeBridge == null)
            {
                _nativeBridge = Application.platform == RuntimePlatform.Android
                    ? new AndroidNativePlugin()
                    : new DesktopNativePlugin();
            }
        }

        public static LoginInfo loginInfo => nativeBridge.loginInfo;

        public static SdkSettings settings => nativeBridge.settings;

        public static SocialApiInfo socialApiPath => nativeBridge.socialApiInfo;

        public static CommunityInfo communityInfo => nativeBridge.communityInfo;

        public static void OpenGameStore() => nativeBridge.OpenGameStore();

        public static void OpenMyGames() => nativeBridge.OpenMyGames();

        public static void OpenInfomation() => nativeBridge.OpenInformation();

        public static void OpenTermsOfServiceView() => nativeBridge.OpenTermsOfServiceView();

        public static void OpenCommunity() => nativeBridge.OpenCommunity();

        public static void OpenUpgradeDialogForGuest() => nativeBridge.OpenUpgradeDialogForGuest();

        /// <summary>
        /// The payment page of the order; its event tells whether the user paid.
        /// </summary>
        public static IObservable<WebViewEvent> OpenPaymentViewAsObservable(Payment payment)
        {
            return nativeBridge.OpenWebViewAsObservable(WebViewPageKind.Payment, payment.transactionUrl);
        }

        public static IObservable<WebViewEvent> OpenChargePointViewAsObservable()
        {
            return nativeBridge.OpenWebViewAsObservable(WebViewPageKind.Point, null);
        }

        public static IObservable<WebViewEvent> OpenSettingsViewAsObservable()
        {
            return nativeBridge.OpenWebViewAsObservable(WebViewPageKind.Settings, null);
        }

        public static IObservable<WebViewEvent> OpenInquiryViewAsObservable()
        {
            return nativeBridge.OpenWebViewAsObservable(WebViewPageKind.Inquiry, null);
        }

        public static IObservable<WebViewEvent> OpenInviteViewAsObservable()
        {
            return nativeBridge.OpenWebViewAsObservable(WebViewPageKind.Invite, null);
        }
    }
}
