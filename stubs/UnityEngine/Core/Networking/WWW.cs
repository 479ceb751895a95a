// Stand-in for the Unity engine (UnityEngine): WWW and WWWForm. WWW does real HTTP on a worker thread (see
// HttpWorker); unlike UnityWebRequest its isDone turns true from the worker itself, so even a script that
// spins on isDone without yielding sees it finish.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine.Networking;

namespace UnityEngine
{
    /// <summary>
    /// WWWForm keeps fields, file names and types in three parallel lists and rebuilds the body on
    /// every read of data. The body is URL-encoded key=value pairs joined by '&amp;' until any
    /// binary part is added; after that it is a multipart body with one boundary part per field.
    /// WWW gives the body and headers to an HttpWorker and gathers its chunks in a memory stream. A
    /// load that carries a version is served from Caching when a copy is there, and a nonempty,
    /// error-free download is written back to it.
    /// </summary>
    public class WWWForm
    {
        private readonly List<KeyValuePair<string, byte[]>> _fields = new List<KeyValuePair<string, byte[]>>();
        private readonly List<string> _fileNames = new List<string>();
        private readonly List<string> _types = new List<string>();
        private readonly string _boundary = "----StandInBoundary" + Guid.NewGuid().ToString("N");
        private bool _multipart;

        public void AddField(string fieldName, string value)
        {
            Add(fieldName, Encoding.UTF8.GetBytes(value ?? string.Empty), null, "text/plain; charset=\"utf-8\"");
        }

        public void AddField(string fieldName, string value, Encoding e)
        {
            Add(fieldName, e.GetBytes(value ?? string.Empty), null, "text/plain; charset=\"" + e.WebName + "\"");
        }

        public void AddField(string fieldName, int i)
        {
            AddField(fieldName, i.ToString());
        }

        public void AddBinaryData(string fieldName, byte[] contents)
        {
            AddBinaryData(fieldName, contents, null, null);
        }

        public void AddBinaryData(string fieldName, byte[] contents, string fileName)
        {
            AddBinaryData(fieldName, contents, fileName, null);
        }

        public void AddBinaryData(string fieldName, byte[] contents, string fileName, string mimeType)
        {
            _multipart = true;
            Add(fieldName, contents, fileName ?? fieldName + ".dat", mimeType ?? "application/octet-stream");
        }

        private void Add(string name, byte[] value, string fileName, string type)
        {
            _fields.Add(new KeyValuePair<string, byte[]>(name, value));
            _fileNames.Add(fileName);
            _types.Add(type);
        }

        public Dictionary<string, string> headers
        {
            get
            {
                return new Dictionary<string, string>
                {
                    { "Content-Type", _multipart ? "multipart/form-data; boundary=\"" + _boundary + "\"" : "application/x-www-form-urlencoded" }
                };
            }
        }

        public byte[] data
        {
            get
            {
                var ms = new MemoryStream();
                if (!_multipart)
                {
                    for (var i = 0; i < _fields.Count; i++)
                    {
                        var part = (i > 0 ? "&" : string.Empty) + WWW.EscapeURL(_fields[i].Key) + "=" + WWW.EscapeURL(Encoding.UTF8.GetString(_fields[i].Value));
                        var b = Encoding.ASCII.GetBytes(part);
                        ms.Write(b, 0, b.Length);
                    }
                    return ms.ToArray();
                }
                for (var i = 0; i < _fields.Count; i++)
                {
                    var head = "--" + _boundary + "\r\nContent-Type: " + _types[i] + "\r\nContent-disposition: form-data; name=\"" + _fields[i].Key + "\""
                        + (_fileNames[i] != null ? "; filename=\"" + _fileNames[i] + "\"" : string.Empty) + "\r\n\r\n";
                    var hb = Encoding.UTF8.GetBytes(head);
                    ms.Write(hb, 0, hb.Length);
                    ms.Write(_fields[i].Value, 0, _fields[i].Value.Length);
                    ms.Write(new byte[] { 13, 10 }, 0, 2);
                }
                var tail = Encoding.ASCII.GetBytes("--" + _boundary + "--\r\n");
                ms.Write(tail, 0, tail.Length);
                return ms.ToArray();
            }
        }
    }

    public class WWW : CustomYieldInstruction, IDisposable
    {
        private readonly MemoryStream _body = new MemoryStream();
        private readonly HttpWorker _worker;
        private readonly Hash128? _version;
        private byte[] _bytes;
        private volatile bool _done;
        private AssetBundle _bundle;
        private Texture2D _texture;

        public WWW(string url)
            : this(url, null, null, null)
        {
        }

        public WWW(string url, WWWForm form)
            : this(url, form.data, form.headers, null)
        {
        }

        public WWW(string url, byte[] postData)
            : this(url, postData, null, null)
        {
        }

        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
            : this(url, postData, headers, null)
        {
        }

        private WWW(string url, byte[] postData, Dictionary<string, string> headers, Hash128? version)
        {
            this.url = url;
            _version = version;
            if (version.HasValue)
            {
                var cached = Caching.Read(Caching.BundleName(url), version.Value);
                if (cached != null)
                {
                    _bytes = cached;
                    _done = true;
                    return;
                }
            }
            _worker = new HttpWorker { Url = url, Method = postData != null ? "POST" : "GET", Body = postData };
            if (headers != null)
            {
                foreach (var pair in headers)
                {
                    _worker.Headers[pair.Key] = pair.Value;
                }
            }
            if (postData != null && !_worker.Headers.ContainsKey("Content-Type"))
            {
                _worker.ContentType = "application/x-www-form-urlencoded";
            }
            _worker.Start((chunk, count) => _body.Write(chunk, 0, count), () =>
            {
                _bytes = _body.ToArray();
                if (_version.HasValue && _worker.Error == null && _bytes.Length > 0)
                {
                    Caching.Write(Caching.BundleName(url), _version.Value, _bytes);
                }
                _done = true;
            });
        }

        public static WWW LoadFromCacheOrDownload(string url, int version)
        {
            return LoadFromCacheOrDownload(url, version, 0u);
        }

        /// <summary>
        /// crc is dropped here and in the Hash128 overload, so no checksum is checked, whereas
        /// Unity compares a nonzero crc against the downloaded content and reports an error when it
        /// does not match.
        /// </summary>
        public static WWW LoadFromCacheOrDownload(string url, int version, uint crc)
        {
            return new WWW(url, null, null, new Hash128(0, 0, 0, (uint)version));
        }

        public static WWW LoadFromCacheOrDownload(string url, Hash128 hash, uint crc = 0)
        {
            return new WWW(url, null, null, hash);
        }

        public string url { get; private set; }

        public bool isDone
        {
            get { return _done; }
        }

        public override bool keepWaiting
        {
            get { return !_done; }
        }

        public float progress
        {
            get
            {
                if (_done)
                {
                    return 1f;
                }
                return _worker == null || _worker.ExpectedLength <= 0 ? 0f : Mathf.Clamp01((float)_worker.Received / _worker.ExpectedLength);
            }
        }

        public string error
        {
            get { return _done && _worker != null ? _worker.Error : null; }
        }

        public int responseCode
        {
            get { return _worker != null ? (int)_worker.ResponseCode : 200; }
        }

        public byte[] bytes
        {
            get { return _done ? _bytes : new byte[0]; }
        }

        public string text
        {
            get { return _done && _bytes != null ? Encoding.UTF8.GetString(_bytes) : string.Empty; }
        }

        public AssetBundle assetBundle
        {
            get
            {
                if (_bundle == null && _done && error == null && _bytes != null && _bytes.Length > 0)
                {
                    _bundle = AssetBundle.LoadFromMemory(_bytes);
                }
                return _bundle;
            }
        }

        public Texture2D texture
        {
            get
            {
                if (_texture == null && _done)
                {
                    _texture = new Texture2D(2, 2);
                    _texture.LoadImage(_bytes);
                }
                return _texture;
            }
        }

        public void Dispose()
        {
            if (!_done && _worker != null)
            {
                _worker.Abort();
            }
        }

        public static string EscapeURL(string s)
        {
            return EscapeURL(s, Encoding.UTF8);
        }

        // Unity's WWW escaping: letters, digits and -_. stay, space becomes '+', the rest %xx.
        public static string EscapeURL(string s, Encoding e)
        {
            if (s == null)
            {
                return null;
            }
            var sb = new StringBuilder();
            foreach (var b in e.GetBytes(s))
            {
                var c = (char)b;
                if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9') || c == '-' || c == '_' || c == '.')
                {
                    sb.Append(c);
                }
                else if (c == ' ')
                {
                    sb.Append('+');
                }
                else
                {
                    sb.Append('%').Append(b.ToString("x2"));
                }
            }
            return sb.ToString();
        }

        public static string UnEscapeURL(string s)
        {
            if (s == null)
            {
                return null;
            }
            var bytes = new List<byte>();
            for (var i = 0; i < s.Length; i++)
            {
                var c = s[i];
                if (c == '+')
                {
                    bytes.Add(32);
                }
                else if (c == '%' && i + 2 < s.Length)
                {
                    bytes.Add(Convert.ToByte(s.Substring(i + 1, 2), 16));
                    i += 2;
                }
                else
                {
                    bytes.AddRange(Encoding.UTF8.GetBytes(c.ToString()));
                }
            }
            return Encoding.UTF8.GetString(bytes.ToArray());
        }
    }
}
