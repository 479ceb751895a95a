// Stand-in for the Unity engine (UnityEngine.Networking): upload and download handlers of UnityWebRequest.
// The worker thread fills a download handler's buffer; the frame loop then completes it on the main thread.
using System;
using System.IO;
using System.Text;

namespace UnityEngine.Networking
{
    /// <summary>
    /// A download handler gathers chunks through Receive and builds its result only in Complete, so
    /// data and text stay null until then; subclasses turn Received into a file, a texture or a
    /// bundle.
    /// </summary>
    public class UploadHandler : IDisposable
    {
        internal byte[] Data;

        public byte[] data
        {
            get { return Data; }
        }

        public string contentType { get; set; }

        public float progress { get; internal set; }

        public void Dispose()
        {
        }
    }

    public sealed class UploadHandlerRaw : UploadHandler
    {
        public UploadHandlerRaw(byte[] data)
        {
            Data = data;
        }
    }

    public class DownloadHandler : IDisposable
    {
        private readonly MemoryStream _buffer = new MemoryStream();
        private byte[] _data;

        public bool isDone { get; internal set; }

        public byte[] data
        {
            get { return GetData(); }
        }

        public string text
        {
            get { return GetText(); }
        }

        protected virtual byte[] GetData()
        {
            return _data;
        }

        protected virtual string GetText()
        {
            var bytes = GetData();
            return bytes == null ? null : Encoding.UTF8.GetString(bytes);
        }

        // Worker thread: bytes as they arrive.
        internal virtual void Receive(byte[] chunk, int count)
        {
            _buffer.Write(chunk, 0, count);
        }

        // Main thread: the body is complete.
        internal virtual void Complete(string url)
        {
            _data = _buffer.ToArray();
            isDone = true;
        }

        internal byte[] Received
        {
            get { return _data; }
        }

        public virtual void Dispose()
        {
        }
    }

    public sealed class DownloadHandlerBuffer : DownloadHandler
    {
    }

    public sealed class DownloadHandlerFile : DownloadHandler
    {
        private readonly string _path;

        public DownloadHandlerFile(string path)
        {
            _path = path;
        }

        internal override void Complete(string url)
        {
            base.Complete(url);
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(_path)));
            File.WriteAllBytes(_path, Received ?? new byte[0]);
        }

        protected override byte[] GetData()
        {
            throw new NotSupportedException("Raw data access is not supported");
        }
    }

    public sealed class DownloadHandlerTexture : DownloadHandler
    {
        private Texture2D _texture;

        public DownloadHandlerTexture()
        {
        }

        /// <summary>
        /// The readable argument is ignored here; in Unity it decides whether scripts can still
        /// read the texture's pixels.
        /// </summary>
        public DownloadHandlerTexture(bool readable)
        {
        }

        public Texture2D texture
        {
            get { return _texture; }
        }

        internal override void Complete(string url)
        {
            base.Complete(url);
            _texture = new Texture2D(2, 2);
            _texture.LoadImage(Received);
        }
    }

    // Downloads a bundle and keeps it in the cache when given a version (hash or number), as Unity does;
    // a cached version is loaded without asking the network (see UnityWebRequest.SendWebRequest).
    public sealed class DownloadHandlerAssetBundle : DownloadHandler
    {
        private AssetBundle _bundle;
        internal readonly Hash128? Version;

        /// <summary>
        /// These constructors ignore crc, so no check is made, unlike Unity, which fails a bundle
        /// whose CRC does not match a nonzero crc.
        /// </summary>
        public DownloadHandlerAssetBundle(string url, uint crc)
        {
        }

        public DownloadHandlerAssetBundle(string url, uint version, uint crc)
        {
            Version = new Hash128(0, 0, 0, version);
        }

        public DownloadHandlerAssetBundle(string url, Hash128 hash, uint crc)
        {
            Version = hash;
        }

        public DownloadHandlerAssetBundle(string url, CachedAssetBundle cachedBundle, uint crc)
        {
            Version = cachedBundle.hash;
        }

        public AssetBundle assetBundle
        {
            get { return _bundle; }
        }

        internal byte[] Cached(string url)
        {
            return Version.HasValue ? Caching.Read(Caching.BundleName(url), Version.Value) : null;
        }

        internal override void Complete(string url)
        {
            base.Complete(url);
            var bytes = Received;
            if (bytes == null || bytes.Length == 0)
            {
                return;
            }
            if (Version.HasValue)
            {
                Caching.Write(Caching.BundleName(url), Version.Value, bytes);
            }
            _bundle = AssetBundle.LoadFromMemory(bytes);
        }

        // Loaded from the cache without a download.
        internal void CompleteFromCache(byte[] bytes)
        {
            Receive(bytes, bytes.Length);
            base.Complete(null);
            _bundle = AssetBundle.LoadFromMemory(bytes);
        }

        protected override byte[] GetData()
        {
            throw new NotSupportedException("Raw data access is not supported for asset bundles");
        }

        protected override string GetText()
        {
            throw new NotSupportedException("String access is not supported for asset bundles");
        }
    }
}

namespace UnityEngine
{
}
