using System;

namespace TORVATRA.Unity
{
    /// <summary>
    /// Stand-in for the SDK's Android bridge (on a device, the Java plugin of the platform's app).
    /// No platform app runs here, so it answers as the desktop bridge does: the user is a guest of
    /// this device and every web view comes back cancelled, so nothing is paid.
    /// </summary>
    internal class AndroidNativePlugin : DesktopNativePlugin
    {
        private static AndroidNativePlugin _instance;

        /// <summary>
        /// Throws until SdkPlugin.Initialize has made the bridge; the Android sign-in waits on that.
        /// </summary>
        public static AndroidNativePlugin instance
        {
            get
            {
                if (_instance == null)
                {
                    throw new InvalidOperationException("The Android native plugin is not ready.");
                }
                return _instance;
            }
        }

        public AndroidNativePlugin()
        {
            _instance = this;
        }
    }
}
