// Stand-in for the Unity engine (UnityEngine): AssetBundle and the bundle cache. A bundle's bytes are not
// Unity's format here: a stand-in bundle is UTF-8 text, first line "UnityStandInBundle <name>", then one asset
// name a line; bytes in any other form make a bundle that lists nothing. LoadAsset gives what the start
// registered with Resources.Register ("<bundle>/<asset>" or "<asset>"), else a blank placeholder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public class AssetBundleCreateRequest : AsyncOperation
    {
        internal AssetBundle Bundle;

        public AssetBundle assetBundle
        {
            get { return Bundle; }
        }
    }

    public class AssetBundleRequest : AsyncOperation
    {
        internal Object Asset;
        /// <summary>
        /// Only asset is public here, while Unity's AssetBundleRequest also has allAssets, so the
        /// array that LoadAllAssetsAsync fills can't be read through this stub's public members.
        /// </summary>
        internal Object[] Assets;

        public Object asset
        {
            get { return Asset; }
        }
    }

    public class AssetBundle : Object
    {
        private const string Header = "UnityStandInBundle";
        private static readonly List<AssetBundle> _loaded = new List<AssetBundle>();
        private readonly List<string> _assetNames = new List<string>();
        private readonly Dictionary<string, Object> _assets = new Dictionary<string, Object>();

        public bool isStreamedSceneAssetBundle { get; private set; }

        // Stand-in only: the bytes of a bundle that lists the given assets.
        public static byte[] MakeBytes(string bundleName, IEnumerable<string> assetNames)
        {
            var sb = new StringBuilder(Header + " " + bundleName + "\n");
            foreach (var n in assetNames)
            {
                sb.Append(n).Append('\n');
            }
            return Encoding.UTF8.GetBytes(sb.ToString());
        }

        public static AssetBundle LoadFromMemory(byte[] binary)
        {
            return LoadFromMemory(binary, 0);
        }

        /// <summary>
        /// The crc argument is ignored here, while Unity checks a nonzero crc against the bundle
        /// data and fails the load on a mismatch.
        /// </summary>
        public static AssetBundle LoadFromMemory(byte[] binary, uint crc)
        {
            if (binary == null || binary.Length == 0)
            {
                Debug.LogError("Failed to read data for the AssetBundle.");
                return null;
            }
            var bundle = new AssetBundle();
            var text = Encoding.UTF8.GetString(binary);
            if (text.StartsWith(Header, StringComparison.Ordinal))
            {
                var lines = text.Split('\n');
                bundle.name = lines[0].Substring(Header.Length).Trim();
                for (var i = 1; i < lines.Length; i++)
                {
                    var n = lines[i].Trim();
                    if (n.Length > 0)
                    {
                        bundle._assetNames.Add(n);
                    }
                }
                bundle.isStreamedSceneAssetBundle = bundle._assetNames.TrueForAll(n => n.EndsWith(".unity", StringComparison.Ordinal)) && bundle._assetNames.Count > 0;
            }
            foreach (var other in _loaded)
            {
                // A bundle with an empty name never counts as a duplicate here, so bytes without
                // the header can be loaded again and again, while Unity refuses a second load of
                // the same bundle.
                if (other.name.Length > 0 && other.name == bundle.name)
                {
                    Debug.LogError("The AssetBundle '" + bundle.name + "' can't be loaded because another AssetBundle with the same files is already loaded.");
                    return null;
                }
            }
            _loaded.Add(bundle);
            return bundle;
        }

        public static AssetBundleCreateRequest LoadFromMemoryAsync(byte[] binary)
        {
            return LoadFromMemoryAsync(binary, 0);
        }

        public static AssetBundleCreateRequest LoadFromMemoryAsync(byte[] binary, uint crc)
        {
            var request = new AssetBundleCreateRequest { Bundle = LoadFromMemory(binary, crc) };
            request.CompleteNextFrame();
            return request;
        }

        public bool Contains(string name)
        {
            // A bundle that lists no names answers true for every name here, so LoadAsset then
            // goes on to Resources for anything asked, while Unity's Contains is true only for
            // assets in the bundle.
            return _assetNames.Count == 0 || _assetNames.Exists(n => SameAsset(n, name));
        }

        public string[] GetAllAssetNames()
        {
            return isStreamedSceneAssetBundle ? new string[0] : _assetNames.ToArray();
        }

        // Unity matches a full asset path or the bare file name, ignoring case and extension.
        private static bool SameAsset(string listed, string asked)
        {
            return string.Equals(listed, asked, StringComparison.OrdinalIgnoreCase)
                || string.Equals(Path.GetFileNameWithoutExtension(listed), Path.GetFileNameWithoutExtension(asked), StringComparison.OrdinalIgnoreCase);
        }

        public Object LoadAsset(string name)
        {
            return LoadAsset(name, typeof(Object));
        }

        public T LoadAsset<T>(string name) where T : Object
        {
            return (T)LoadAsset(name, typeof(T));
        }

        public Object LoadAsset(string name, Type type)
        {
            if (!Contains(name))
            {
                return null;
            }
            var key = name + "|" + type.FullName;
            Object asset;
            if (_assets.TryGetValue(key, out asset) && asset != null)
            {
                return asset;
            }
            var path = this.name + "/" + name;
            asset = Resources.Find(Resources.IsRegistered(path) ? path : name, type);
            _assets[key] = asset;
            return asset;
        }

        public AssetBundleRequest LoadAssetAsync(string name)
        {
            return LoadAssetAsync(name, typeof(Object));
        }

        public AssetBundleRequest LoadAssetAsync<T>(string name)
        {
            return LoadAssetAsync(name, typeof(T));
        }

        public AssetBundleRequest LoadAssetAsync(string name, Type type)
        {
            var request = new AssetBundleRequest { Asset = LoadAsset(name, type) };
            request.CompleteNextFrame();
            return request;
        }

        public Object[] LoadAllAssets()
        {
            return LoadAllAssets(typeof(Object));
        }

        public T[] LoadAllAssets<T>() where T : Object
        {
            var list = new List<T>();
            foreach (var o in LoadAllAssets(typeof(T)))
            {
                list.Add((T)o);
            }
            return list.ToArray();
        }

        public Object[] LoadAllAssets(Type type)
        {
            var list = new List<Object>();
            foreach (var n in _assetNames)
            {
                var o = LoadAsset(n, type);
                if (o != null)
                {
                    list.Add(o);
                }
            }
            return list.ToArray();
        }

        public AssetBundleRequest LoadAllAssetsAsync()
        {
            return LoadAllAssetsAsync(typeof(Object));
        }

        public AssetBundleRequest LoadAllAssetsAsync<T>()
        {
            return LoadAllAssetsAsync(typeof(T));
        }

        public AssetBundleRequest LoadAllAssetsAsync(Type type)
        {
            var all = LoadAllAssets(type);
            var request = new AssetBundleRequest { Assets = all, Asset = all.Length > 0 ? all[0] : null };
            request.CompleteNextFrame();
            return request;
        }

        // unloadAllLoadedObjects also destroys what was loaded from the bundle, as in Unity.
        public void Unload(bool unloadAllLoadedObjects)
        {
            if (unloadAllLoadedObjects)
            {
                foreach (var asset in _assets.Values)
                {
                    if (asset != null)
                    {
                        DestroyNow(asset);
                    }
                }
            }
            _assets.Clear();
            _loaded.Remove(this);
            IsDestroyed = true;
        }
    }
}
