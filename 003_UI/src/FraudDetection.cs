using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// The tampered-device check of the title (改ざん端末判定): a rooted Android device carries an su binary or a
/// superuser app, a jailbroken iOS device the Cydia app or MobileSubstrate. A device holding any of them may
/// not play.
/// </summary>
public static class FraudDetection
{
    private static readonly string[] RootedAndroidPaths =
    {
        "/system/app/Superuser.apk", "/sbin/su", "/system/bin/su", "/system/xbin/su", "/data/local/xbin/su",
        "/data/local/bin/su", "/system/sd/xbin/su", "/system/bin/failsafe/su", "/data/local/su"
    };

    private static readonly string[] JailbrokenIosPaths =
    {
        "/Applications/Cydia.app", "/Library/MobileSubstrate/MobileSubstrate.dylib", "/private/var/lib/apt"
    };

    public static bool IsInjustice()
    {
        switch (Application.platform)
        {
            case RuntimePlatform.Android:
                return RootedAndroidPaths.Any(path => File.Exists(path) || Directory.Exists(path));
            case RuntimePlatform.IPhonePlayer:
                return JailbrokenIosPaths.Any(path => File.Exists(path) || Directory.Exists(path));
            default:
                return false;
        }
    }
}
