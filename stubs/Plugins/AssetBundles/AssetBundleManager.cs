// Stand-in for the asset bundle manager plug-in (namespace AssetBundles): the static manager the
// scripts call. There is no asset server here, so a load hands back, a frame later, a blank
// placeholder of the asked type named as asked, and every request is recorded (Requests). Bundles
// count as loaded once something was loaded or downloaded from them, until unloaded.
using System;
using System.Collections.Generic;
using AssetBundles.AssetBundleEntities;
using UniRx;
using UnityEngine;

namespace AssetBundles
{
    public class AssetBundleManager : MonoBehaviour
    {
        public static List<AssetBundleLoadOperation> m_InProgressOperations = new List<AssetBundleLoadOperation>();

        private static readonly Dictionary<string, int> _loadedBundles = new Dictionary<string, int>();
        private static readonly List<AssetRequest> _requests = new List<AssetRequest>();
        private static readonly Dictionary<string, Func<string, UnityEngine.Object>> _registered = new Dictionary<string, Func<string, UnityEngine.Object>>();
        private static string[] _manifest;
        private static AssetBundleManager _instance;

        public static string BaseDownloadingURL { get; set; }

        public static bool HasManifest
        {
            get { return _manifest != null; }
        }

        public static string[] ManifestAllAssetBundles
        {
            get { return _manifest != null ? (string[])_manifest.Clone() : new string[0]; }
        }

        // What the scripts asked for, oldest first.
        public static IList<AssetRequest> Requests
        {
            get { return _requests.AsReadOnly(); }
        }

        // Stand-in only: what the assets of the bundles whose names start so hold, made from the asset's
        // name (a prefab with the scripts the game takes from it); any other asset is a blank placeholder.
        public static void RegisterBundles(string assetBundleNamePrefix, Func<string, UnityEngine.Object> make)
        {
            _registered[assetBundleNamePrefix] = make;
        }

        internal static UnityEngine.Object Registered(AssetRequest request)
        {
            foreach (var registered in _registered)
            {
                if (request.AssetBundleName != null && request.AssetBundleName.StartsWith(registered.Key))
                {
                    var asset = registered.Value(request.AssetName);
                    var go = asset as GameObject;
                    return go != null && typeof(Component).IsAssignableFrom(request.AssetType) ? go.GetComponent(request.AssetType) : asset;
                }
            }
            return null;
        }

        public static AssetBundleLoadOperation InitializeIfNeeded(string url)
        {
            EnsureInstance();
            BaseDownloadingURL = url;
            if (HasManifest)
            {
                // Already initialized: the operation only waits out one frame.
                return Start(new AssetBundleDownloadOperation(new string[0]));
            }
            return Start(new AssetBundleLoadManifestOperation());
        }

        public static AssetBundleLoadAssetOperation LoadAssetAsync<T>(string assetBundleName, string assetName) where T : UnityEngine.Object
        {
            return LoadAssetAsync(assetBundleName, assetName, typeof(T));
        }

        public static IObservable<T> OnLoadAsset<T>(string assetBundleName, string assetName) where T : UnityEngine.Object
        {
            return new OperationObservable<T>(() => LoadAssetAsync(assetBundleName, assetName, typeof(T)));
        }

        public static IObservable<T> OnLoadAssetWithError<T>(string assetBundleName, string assetName) where T : UnityEngine.Object
        {
            return new OperationObservable<T>(() => LoadAssetAsync(assetBundleName, assetName, typeof(T)));
        }

        public static AssetBundleLoadOperation DownloadAssets(List<string> assetBundleNames)
        {
            return Start(new AssetBundleDownloadOperation(assetBundleNames.ToArray()));
        }

        public static IObservable<Unit> OnDownloadAssets(List<string> assetBundleNames)
        {
            var names = assetBundleNames.ToArray();
            return new OperationObservable<Unit>(() => Start(new AssetBundleDownloadOperation(names)));
        }

        public static bool IsAssetBundleDownloaded(string assetBundleName)
        {
            return assetBundleName != null && _loadedBundles.ContainsKey(assetBundleName);
        }

        // Drops one reference to the bundle; it stays loaded while others hold it.
        public static void UnloadAssetBundle(string assetBundleName)
        {
            int count;
            if (assetBundleName == null || !_loadedBundles.TryGetValue(assetBundleName, out count))
            {
                return;
            }
            if (count <= 1)
            {
                _loadedBundles.Remove(assetBundleName);
            }
            else
            {
                _loadedBundles[assetBundleName] = count - 1;
            }
        }

        public static void UnloadLoadedAssetBundles()
        {
            _loadedBundles.Clear();
        }

        // Forgets which bundles were downloaded, as a cache clear does.
        public static void ClearAllRecord()
        {
            _loadedBundles.Clear();
        }

        internal static void MarkLoaded(string assetBundleName)
        {
            if (assetBundleName == null)
            {
                return;
            }
            int count;
            _loadedBundles.TryGetValue(assetBundleName, out count);
            _loadedBundles[assetBundleName] = count + 1;
        }

        internal static void SetManifest(string[] assetBundleNames)
        {
            _manifest = assetBundleNames;
        }

        private static AssetBundleLoadAssetOperation LoadAssetAsync(string assetBundleName, string assetName, Type type)
        {
            var request = new AssetRequest(assetBundleName, assetName, type);
            _requests.Add(request);
            return Start(new AssetBundleLoadAssetOperation(request));
        }

        private static T Start<T>(T operation) where T : AssetBundleLoadOperation
        {
            EnsureInstance();
            m_InProgressOperations.Add(operation);
            return operation;
        }

        private static void EnsureInstance()
        {
            if (_instance != null)
            {
                return;
            }
            var go = new GameObject("AssetBundleManager");
            DontDestroyOnLoad(go);
            _instance = go.AddComponent<AssetBundleManager>();
        }

        private void Update()
        {
            for (int i = 0; i < m_InProgressOperations.Count;)
            {
                if (!m_InProgressOperations[i].Update())
                {
                    m_InProgressOperations.RemoveAt(i);
                }
                else
                {
                    i++;
                }
            }
        }

        // A cold observable: each subscription starts its own operation and gets its result once
        // it is done, then completion.
        private class OperationObservable<T> : IObservable<T>
        {
            private readonly Func<AssetBundleLoadOperation> _start;

            public OperationObservable(Func<AssetBundleLoadOperation> start)
            {
                _start = start;
            }

            public IDisposable Subscribe(IObserver<T> observer)
            {
                var subscription = new Subscription();
                var operation = _start();
                operation.Finished += () =>
                {
                    if (subscription.IsDisposed)
                    {
                        return;
                    }
                    var load = operation as AssetBundleLoadAssetOperation;
                    object result = load != null ? (object)load.Asset : Unit.Default;
                    observer.OnNext((T)result);
                    observer.OnCompleted();
                };
                return subscription;
            }
        }

        private class Subscription : IDisposable
        {
            public bool IsDisposed { get; private set; }

            public void Dispose()
            {
                IsDisposed = true;
            }
        }
    }
}
