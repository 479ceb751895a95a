// Stand-in for the asset bundle manager plug-in (namespace AssetBundles): the operations the manager
// hands out. Each is an IEnumerator a coroutine can wait on; it finishes on a later frame, when the
// manager's Update moves it on.
using System;
using System.Collections;
using AssetBundles.AssetBundleEntities;
using UnityEngine;

namespace AssetBundles
{
    public abstract class AssetBundleLoadOperation : IEnumerator
    {
        private readonly int _startFrame = Time.frameCount;
        private bool _done;

        public object Current
        {
            get { return null; }
        }

        public bool MoveNext()
        {
            return !IsDone();
        }

        public void Reset()
        {
        }

        public bool IsDone()
        {
            return _done;
        }

        internal event Action Finished;

        // Called by the manager each frame; true while the operation still runs.
        internal bool Update()
        {
            if (_done)
            {
                return false;
            }
            if (Time.frameCount <= _startFrame)
            {
                return true;
            }
            _done = true;
            Finish();
            if (Finished != null)
            {
                Finished();
            }
            return false;
        }

        protected abstract void Finish();
    }

    public class AssetBundleLoadAssetOperation : AssetBundleLoadOperation
    {
        private readonly AssetRequest _request;
        private UnityEngine.Object _asset;

        internal AssetBundleLoadAssetOperation(AssetRequest request)
        {
            _request = request;
        }

        // Null until the load is done, as with a real bundle.
        public T GetAsset<T>() where T : UnityEngine.Object
        {
            return IsDone() ? _asset as T : null;
        }

        internal UnityEngine.Object Asset
        {
            get { return _asset; }
        }

        protected override void Finish()
        {
            AssetBundleManager.MarkLoaded(_request.AssetBundleName);
            _asset = AssetBundleManager.Registered(_request) ?? AssetPlaceholders.Create(_request.AssetType, _request.AssetName);
        }
    }

    public class AssetBundleDownloadOperation : AssetBundleLoadOperation
    {
        private readonly string[] _assetBundleNames;

        internal AssetBundleDownloadOperation(string[] assetBundleNames)
        {
            _assetBundleNames = assetBundleNames;
        }

        protected override void Finish()
        {
            foreach (var name in _assetBundleNames)
            {
                AssetBundleManager.MarkLoaded(name);
            }
        }
    }

    public class AssetBundleLoadManifestOperation : AssetBundleLoadOperation
    {
        protected override void Finish()
        {
            // No asset server answers here, so the manifest lists no bundles.
            AssetBundleManager.SetManifest(new string[0]);
        }
    }
}
