using System;
using System.IO;
using System.Reflection;
using UnityEngine;

namespace Start
{
    /// <summary>
    /// The settings a build ships as the Resources asset ApplicationConfigs, which ConfigProvider
    /// loads. Here they point at the game server stand-in; no address is written in the game's code.
    /// </summary>
    public static class Settings
    {
        private const string CONFIGS_RESOURCE_PATH = "ApplicationConfigs";

        // The game server stand-in's address (on 127.0.0.1), which the debug scenes' fields are set to.
        public static string ServerUrl { get; private set; }

        public static void Apply(string serverUrl)
        {
            ServerUrl = serverUrl;
            var configsType = Scripts.Find("ApplicationConfigs");
            Resources.Register(CONFIGS_RESOURCE_PATH, () =>
            {
                var configs = ScriptableObject.CreateInstance(configsType);
                configs.name = CONFIGS_RESOURCE_PATH;
                Scripts.Set(configs, "ApiConfig", Config("ApiConfig", "BaseUrl", serverUrl));
                Scripts.Set(configs, "AssetBundleConfig", Config("AssetBundleConfig", "BaseUrl", serverUrl + "/assetbundles/"));
                // No domain lookup service: the client uses the configured addresses as they are.
                Scripts.Set(configs, "TellMeDomainConfig", Config("TellMeDomainConfig", "Url", string.Empty));
                Scripts.Set(configs, "WebSocketConfig", Config("WebSocketConfig", null, null));
                Scripts.Set(configs, "SandBoxLoginConfig", Config("SandBoxLoginConfig", null, null));
                return configs;
            });
            // The Version asset each build ships: the version string and each store's build number.
            var versionType = Scripts.Find("Version");
            Resources.Register("Version", () =>
            {
                var version = ScriptableObject.CreateInstance(versionType);
                Scripts.Set(version, "ApplicationVersion", Application.version);
                foreach (var store in new[] { "AppStoreBuild", "GooglePlayStoreBuild", "TorvatraGameStoreBuild" })
                {
                    Scripts.Set(version, store, 1);
                }
                return version;
            });
            // The game's Resources text files (copied beside the start), by path without extension.
            var resources = Path.Combine(AppContext.BaseDirectory, "Resources");
            foreach (var file in Directory.Exists(resources) ? Directory.GetFiles(resources, "*.txt") : new string[0])
            {
                var text = File.ReadAllText(file);
                Resources.Register(Path.GetFileNameWithoutExtension(file), () => new TextAsset(text));
            }
            // A run before this one (a test's) may have left its settings loaded.
            var provider = Scripts.Find("ConfigProvider");
            var loaded = provider.GetProperty("Configs", BindingFlags.Static | BindingFlags.Public);
            if (loaded != null && loaded.CanWrite)
            {
                loaded.SetValue(null, null, null);
            }
            // And the addresses the domain lookup settled on from them.
            var resolver = Scripts.Find("Program.Scripts.Components.Communication.TellMeDomain.DomainResolver");
            foreach (var cached in new[] { "_baseUrl", "_assetBundleUrl" })
            {
                resolver.GetField(cached, BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
            }
        }

        private static object Config(string typeName, string fieldName, string value)
        {
            var config = Activator.CreateInstance(Scripts.Find(typeName));
            if (fieldName != null)
            {
                Scripts.Set(config, fieldName, value);
            }
            return config;
        }
    }
}
