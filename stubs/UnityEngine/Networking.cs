// Stand-in for Unity's UnityEngine.Networking web requests and WWWForm: real HTTP through one HttpClient,
// run on the thread pool; the result and the operation's completion are posted back to the caller's
// SynchronizationContext (the frame thread).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    /// <summary>
    /// The received bytes stay internal here, while Unity's DownloadHandler exposes them through
    /// its public data and text properties.
    /// </summary>
    public class DownloadHandler
    {
        internal byte[] m_Data;

        internal virtual void Received() { }
    }

    public sealed class DownloadHandlerTexture : DownloadHandler
    {
        Texture2D m_Texture;

        public Texture2D texture => m_Texture;

        internal override void Received()
        {
            // The bytes are kept as received and are not decoded. The texture therefore has no
            // size or pixels, and EncodeToPNG hands the downloaded file back unchanged, while
            // Unity decodes the image.
            m_Texture = new Texture2D();
            m_Texture.m_Bytes = m_Data ?? new byte[0];
        }
    }

    public sealed class UnityWebRequestAsyncOperation : AsyncOperation
    {
        internal UnityWebRequestAsyncOperation() { }
    }

    public class UnityWebRequest : IDisposable
    {
        static readonly HttpClient s_Client = new HttpClient { Timeout = Timeout.InfiniteTimeSpan };

        readonly string m_Url;
        bool m_NetworkError;
        long m_ResponseCode;
        string m_Error;

        UnityWebRequest(string url, DownloadHandler handler)
        {
            m_Url = url;
            downloadHandler = handler;
        }

        public static UnityWebRequest Get(string uri) => new UnityWebRequest(uri, new DownloadHandler());

        internal static UnityWebRequest GetTexture(string uri) => new UnityWebRequest(uri, new DownloadHandlerTexture());

        public DownloadHandler downloadHandler { get; }

        // Seconds; 0 means no timeout.
        public int timeout { get; set; }

        public string error => m_Error;
        public bool isNetworkError => m_NetworkError;
        public bool isHttpError => m_ResponseCode >= 400;

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            var op = new UnityWebRequestAsyncOperation();
            SynchronizationContext context = SynchronizationContext.Current;
            int seconds = timeout;
            Task.Run(async () =>
            {
                byte[] data = null;
                long code = 0;
                string error = null;
                bool networkError = false;
                using (var cts = seconds > 0 ? new CancellationTokenSource(TimeSpan.FromSeconds(seconds)) : new CancellationTokenSource())
                {
                    try
                    {
                        using (HttpResponseMessage response = await s_Client.GetAsync(m_Url, cts.Token))
                        {
                            code = (long)response.StatusCode;
                            data = await response.Content.ReadAsByteArrayAsync(cts.Token);
                            if (code >= 400) error = "HTTP/1.1 " + code + " " + response.ReasonPhrase;
                        }
                    }
                    catch (OperationCanceledException)
                    {
                        networkError = true;
                        error = "Request timeout";
                    }
                    catch (Exception e) when (e is HttpRequestException || e is IOException || e is InvalidOperationException)
                    {
                        networkError = true;
                        error = e is InvalidOperationException ? "Malformed URL" : "Cannot connect to destination host";
                    }
                }
                SendOrPostCallback done = _ =>
                {
                    m_ResponseCode = code;
                    m_Error = error;
                    m_NetworkError = networkError;
                    downloadHandler.m_Data = data;
                    if (!networkError) downloadHandler.Received();
                    op.SetDone();
                };
                if (context != null) context.Post(done, null);
                else done(null);
            });
            return op;
        }

        /// <summary>
        /// Nothing is released here, so the download handler stays usable after disposal, while
        /// Unity disposes it by default.
        /// </summary>
        public void Dispose() { }
    }

    public static class UnityWebRequestTexture
    {
        public static UnityWebRequest GetTexture(string uri) => UnityWebRequest.GetTexture(uri);
    }
}

namespace UnityEngine
{
    // Form fields for a POST; data is url-encoded, or multipart/form-data once binary data is added.
    public class WWWForm
    {
        readonly List<KeyValuePair<string, string>> m_Fields = new List<KeyValuePair<string, string>>();
        readonly List<(string name, byte[] data, string fileName, string mimeType)> m_Files = new List<(string, byte[], string, string)>();
        readonly string m_Boundary = "standin" + Guid.NewGuid().ToString("N");

        public WWWForm() { }

        public void AddField(string fieldName, string value) => m_Fields.Add(new KeyValuePair<string, string>(fieldName, value ?? ""));

        public void AddField(string fieldName, int i) => AddField(fieldName, i.ToString());

        public void AddBinaryData(string fieldName, byte[] contents, string fileName, string mimeType)
            => m_Files.Add((fieldName, contents ?? new byte[0], fileName ?? fieldName + ".dat", mimeType ?? "application/octet-stream"));

        public Dictionary<string, string> headers => new Dictionary<string, string>
        {
            ["Content-Type"] = m_Files.Count == 0 ? "application/x-www-form-urlencoded" : "multipart/form-data; boundary=\"" + m_Boundary + "\""
        };

        public byte[] data
        {
            get
            {
                if (m_Files.Count == 0)
                {
                    var parts = new List<string>();
                    foreach (var f in m_Fields) parts.Add(Uri.EscapeDataString(f.Key) + "=" + Uri.EscapeDataString(f.Value));
                    return Encoding.UTF8.GetBytes(string.Join("&", parts));
                }
                using (var stream = new MemoryStream())
                {
                    void Text(string s) { byte[] b = Encoding.UTF8.GetBytes(s); stream.Write(b, 0, b.Length); }
                    foreach (var f in m_Fields)
                        Text("--" + m_Boundary + "\r\nContent-Disposition: form-data; name=\"" + f.Key + "\"\r\nContent-Type: text/plain; charset=\"utf-8\"\r\n\r\n" + f.Value + "\r\n");
                    foreach (var f in m_Files)
                    {
                        Text("--" + m_Boundary + "\r\nContent-Disposition: form-data; name=\"" + f.name + "\"; filename=\"" + f.fileName + "\"\r\nContent-Type: " + f.mimeType + "\r\n\r\n");
                        stream.Write(f.data, 0, f.data.Length);
                        Text("\r\n");
                    }
                    Text("--" + m_Boundary + "--\r\n");
                    return stream.ToArray();
                }
            }
        }
    }
}
