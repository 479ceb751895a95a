using System;
using UnityEngine;

/// <summary>
/// The environment's settings (server addresses, asset bundles, sockets, sign-in) from the
/// ApplicationConfigs asset, and the platform the game runs on.
/// </summary>
public static class ConfigProvider
{
    // Resources path of the ApplicationConfigs asset that a build ships.
    private const string CONFIGS_RESOURCE_PATH = "ApplicationConfigs";

    private static ApplicationConfigs _configs;
    private static readonly PlatformConfig _platform = new PlatformConfig();

    /// <summary>
    /// Loaded from Resources on first use; settings handed in before that are used instead, so
    /// no address is written in the code.
    /// </summary>
    public static ApplicationConfigs Configs
    {
        get
        {
            if (_configs == null)
            {
                _configs = Resources.Load<ApplicationConfigs>(CONFIGS_RESOURCE_PATH);
                if (_configs == null)
                {
                    throw new InvalidOperationException("ApplicationConfigs was neither set nor found at Resources/" + CONFIGS_RESOURCE_PATH + ".");
                }
            }
            return _configs;
        }
        set { _configs = value; }
    }

    public static ApiConfig Api => Configs.ApiConfig;

    public static AssetBundleConfig AssetBundle => Configs.AssetBundleConfig;

    public static WebSocketConfig WebSocket => Configs.WebSocketConfig;

    public static SandBoxLoginConfig SandBoxLogin => Configs.SandBoxLoginConfig;

    public static TellMeDomainConfig TellMeDomainConfig => Configs.TellMeDomainConfig;

    public static PlatformConfig Platform => _platform;
}
