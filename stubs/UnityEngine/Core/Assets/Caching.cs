// Stand-in for the Unity engine (UnityEngine): Hash128 and the asset bundle cache. Downloaded bundles are
// kept as files under Application.temporaryCachePath/UnityCache/<bundle>/<hash>, so the cache survives runs
// and clearing it (settings' cache clear) really empties it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
    [Serializable]
    public struct Hash128 : IComparable<Hash128>, IEquatable<Hash128>
    {
        private readonly ulong _u64_0;
        private readonly ulong _u64_1;

        public Hash128(ulong u64_0, ulong u64_1)
        {
            _u64_0 = u64_0;
            _u64_1 = u64_1;
        }

        public Hash128(uint u32_0, uint u32_1, uint u32_2, uint u32_3)
            : this(((ulong)u32_1 << 32) | u32_0, ((ulong)u32_3 << 32) | u32_2)
        {
        }

        public bool isValid
        {
            get { return _u64_0 != 0 || _u64_1 != 0; }
        }

        public static Hash128 Parse(string hashString)
        {
            hashString = (hashString ?? string.Empty).PadRight(32, '0');
            return new Hash128(Convert.ToUInt64(hashString.Substring(0, 16), 16), Convert.ToUInt64(hashString.Substring(16, 16), 16));
        }

        public override string ToString()
        {
            return _u64_0.ToString("x16") + _u64_1.ToString("x16");
        }

        public int CompareTo(Hash128 other)
        {
            var c = _u64_0.CompareTo(other._u64_0);
            return c != 0 ? c : _u64_1.CompareTo(other._u64_1);
        }

        public bool Equals(Hash128 other) { return _u64_0 == other._u64_0 && _u64_1 == other._u64_1; }
        public override bool Equals(object obj) { return obj is Hash128 && Equals((Hash128)obj); }
        public override int GetHashCode() { return _u64_0.GetHashCode() ^ _u64_1.GetHashCode(); }
        public static bool operator ==(Hash128 a, Hash128 b) { return a.Equals(b); }
        public static bool operator !=(Hash128 a, Hash128 b) { return !a.Equals(b); }
    }

    public struct CachedAssetBundle
    {
        public CachedAssetBundle(string name, Hash128 hash)
        {
            this.name = name;
            this.hash = hash;
        }

        public string name { get; set; }

        public Hash128 hash { get; set; }
    }

    public static class Caching
    {
        private static string Root
        {
            get
            {
                var root = Path.Combine(Application.temporaryCachePath, "UnityCache");
                Directory.CreateDirectory(root);
                return root;
            }
        }

        // The cache is keyed by the bundle's name: the last part of its URL path, without the query.
        internal static string BundleName(string url)
        {
            var path = url;
            var q = path.IndexOf('?');
            if (q >= 0)
            {
                path = path.Substring(0, q);
            }
            return path.Substring(path.LastIndexOf('/') + 1);
        }

        private static string FileOf(string bundleName, Hash128 hash)
        {
            return Path.Combine(Path.Combine(Root, bundleName), hash.ToString());
        }

        internal static byte[] Read(string bundleName, Hash128 hash)
        {
            var file = FileOf(bundleName, hash);
            return File.Exists(file) ? File.ReadAllBytes(file) : null;
        }

        internal static void Write(string bundleName, Hash128 hash, byte[] data)
        {
            var file = FileOf(bundleName, hash);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllBytes(file, data);
        }

        public static void GetCachedVersions(string assetBundleName, List<Hash128> outCachedVersions)
        {
            outCachedVersions.Clear();
            var dir = Path.Combine(Root, assetBundleName);
            if (!Directory.Exists(dir))
            {
                return;
            }
            foreach (var f in Directory.GetFiles(dir))
            {
                outCachedVersions.Add(Hash128.Parse(Path.GetFileName(f)));
            }
        }

        /// <summary>
        /// Always returns true here, even if nothing was cached; in Unity it returns false when a
        /// cached version of the bundle is in use.
        /// </summary>
        public static bool ClearAllCachedVersions(string assetBundleName)
        {
            var dir = Path.Combine(Root, assetBundleName);
            if (Directory.Exists(dir))
            {
                Directory.Delete(dir, true);
            }
            return true;
        }

        /// <summary>
        /// Always returns true here; in Unity, clearing fails and gives false while a cached bundle
        /// is in use.
        /// </summary>
        public static bool ClearCache()
        {
            Directory.Delete(Root, true);
            return true;
        }
    }
}
