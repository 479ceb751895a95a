using UnityEngine;

/// <summary>
/// The build number of the store the app was built for, which the player settings do not give at
/// run time; it comes from the Version asset that each build ships.
/// </summary>
public static class BundleVersion
{
    // Resources path of the Version asset, named after its class as ApplicationConfigs is.
    private const string VERSION_RESOURCE_PATH = "Version";

    public static string GetBuildNumber()
    {
        var version = Resources.Load<Version>(VERSION_RESOURCE_PATH);
        if (version == null)
        {
            throw new System.InvalidOperationException("No Version asset at Resources/" + VERSION_RESOURCE_PATH + ".");
        }
        switch (ConfigProvider.Platform.GetPlatformType())
        {
            case PlatformType.AppStore:
                return version.AppStoreBuild.ToString();
            case PlatformType.GooglePlay:
                return version.GooglePlayStoreBuild.ToString();
            case PlatformType.TORVATRANative:
            case PlatformType.TORVATRAWeb:
                return version.TorvatraGameStoreBuild.ToString();
            // No store build outside the stores (editor, web): the version string stands for it.
            default:
                return version.ApplicationVersion;
        }
    }
}
