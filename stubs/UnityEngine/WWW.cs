// Headless stand-in of the Unity engine: WWW and WWWForm. Real HTTP GET and POST through HttpClient to
// 127.0.0.1 / localhost only, and file:// reads; any other host fails as unreachable (its error is set),
// so nothing here contacts a named host.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : IDisposable
    {
        private static readonly HttpClient client = new HttpClient(new HttpClientHandler { UseProxy = false }) { Timeout = TimeSpan.FromSeconds(60) };
        private static readonly List<WWW> inFlight = new List<WWW>();

        private readonly Task task;
        private volatile bool done;
        private byte[] _bytes = new byte[0];
        private string _error;
        private Dictionary<string, string> _responseHeaders = new Dictionary<string, string>();

        public WWW(string url) : this(url, null, null) { }

        public WWW(string url, WWWForm form) : this(url, form == null ? null : form.data, form == null ? null : form.headers) { }

        public WWW(string url, byte[] postData) : this(url, postData, null) { }

        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            this.url = url;
            lock (inFlight) inFlight.Add(this);
            task = Task.Run(() => Fetch(url, postData, headers));
        }

        public string url { get; private set; }

        public bool isDone { get { return done; } }

        /// <summary>
        /// Unity reports the download's fraction as it goes, but this stub gives 0 until the whole
        /// reply is in and then 1; uploadProgress and bytesDownloaded below work the same way.
        /// </summary>
        public float progress { get { return done ? 1f : 0f; } }

        public float uploadProgress { get { return done ? 1f : 0f; } }

        public string error { get { Wait(); return _error; } }

        public byte[] bytes { get { Wait(); return _bytes; } }

        public string text
        {
            get
            {
                Wait();
                return _bytes == null ? "" : Encoding.UTF8.GetString(_bytes);
            }
        }

        public Dictionary<string, string> responseHeaders { get { Wait(); return _responseHeaders; } }

        public int bytesDownloaded { get { return done && _bytes != null ? _bytes.Length : 0; } }

        public Texture2D texture
        {
            get
            {
                Texture2D t = new Texture2D(2, 2);
                if (_bytes != null) t.LoadImage(_bytes);
                return t;
            }
        }

        // Unity's bundle format is not read headless: no bundle comes of a download.
        public AssetBundle assetBundle { get { Wait(); return null; } }

        public void LoadImageIntoTexture(Texture2D tex)
        {
            if (tex != null && _bytes != null) tex.LoadImage(_bytes);
        }

        /// <summary>
        /// The body is empty here, whereas Unity's Dispose aborts a request that is still running
        /// and frees it; in this stub the request runs on and its result stays readable.
        /// </summary>
        public void Dispose() { }

        // In Unity the result is read after isDone; a read before that waits for the reply.
        private void Wait()
        {
            if (!done) task.Wait(TimeSpan.FromSeconds(EngineLoop.MaxRequestWait));
        }

        // The frame's clock does not run ahead of a request still in flight.
        internal static void WaitForInFlight(float maxSeconds)
        {
            WWW[] pending;
            lock (inFlight) pending = inFlight.ToArray();
            if (pending.Length == 0) return;
            Task.WaitAll(pending.Select(w => w.task).ToArray(), TimeSpan.FromSeconds(maxSeconds));
        }

        internal static bool IsLocalHost(string host)
        {
            return host == "127.0.0.1" || host == "localhost" || host == "::1" || host == "[::1]";
        }

        private void Fetch(string url, byte[] postData, Dictionary<string, string> headers)
        {
            try
            {
                Uri uri;
                if (!Uri.TryCreate(url, UriKind.Absolute, out uri))
                {
                    _error = "Malformed URL";
                    return;
                }
                if (uri.IsFile)
                {
                    string path = uri.LocalPath;
                    if (File.Exists(path)) _bytes = File.ReadAllBytes(path);
                    else _error = "Couldn't open file " + path;
                    return;
                }
                if ((uri.Scheme != "http" && uri.Scheme != "https") || !IsLocalHost(uri.Host))
                {
                    _error = "Cannot resolve destination host";
                    return;
                }
                HttpRequestMessage request = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, uri);
                string contentType = "application/x-www-form-urlencoded";
                if (headers != null)
                {
                    foreach (KeyValuePair<string, string> h in headers)
                    {
                        if (string.Equals(h.Key, "Content-Type", StringComparison.OrdinalIgnoreCase)) { contentType = h.Value; continue; }
                        request.Headers.TryAddWithoutValidation(h.Key, h.Value);
                    }
                }
                if (postData != null)
                {
                    request.Content = new ByteArrayContent(postData);
                    request.Content.Headers.TryAddWithoutValidation("Content-Type", contentType);
                }
                using (HttpResponseMessage response = client.SendAsync(request).GetAwaiter().GetResult())
                {
                    _bytes = response.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
                    Dictionary<string, string> rh = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    rh["STATUS"] = "HTTP/1.1 " + (int)response.StatusCode + " " + response.ReasonPhrase;
                    foreach (KeyValuePair<string, IEnumerable<string>> h in response.Headers.Concat(response.Content.Headers))
                        rh[h.Key] = string.Join(", ", h.Value);
                    _responseHeaders = rh;
                    if (!response.IsSuccessStatusCode) _error = (int)response.StatusCode + " " + response.ReasonPhrase;
                }
            }
            catch (Exception e)
            {
                Exception inner = e;
                while (inner.InnerException != null) inner = inner.InnerException;
                _error = inner.Message;
            }
            finally
            {
                done = true;
                lock (inFlight) inFlight.Remove(this);
            }
        }

        public static string EscapeURL(string s)
        {
            // Spaces come out as %20 with upper-case hex digits, where Unity's EscapeURL writes +
            // and lower-case hex.
            return Uri.EscapeDataString(s ?? "");
        }

        public static string UnEscapeURL(string s)
        {
            return Uri.UnescapeDataString((s ?? "").Replace('+', ' '));
        }
    }

    public class WWWForm
    {
        private readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

        public void AddField(string fieldName, string value)
        {
            fields.Add(new KeyValuePair<string, string>(fieldName, value ?? ""));
        }

        public void AddField(string fieldName, int i)
        {
            AddField(fieldName, i.ToString());
        }

        public Dictionary<string, string> headers
        {
            get { return new Dictionary<string, string> { { "Content-Type", "application/x-www-form-urlencoded" } }; }
        }

        public byte[] data
        {
            get
            {
                return Encoding.UTF8.GetBytes(string.Join("&", fields.Select(f => Uri.EscapeDataString(f.Key) + "=" + Uri.EscapeDataString(f.Value))));
            }
        }
    }
}
