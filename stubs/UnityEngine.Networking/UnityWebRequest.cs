// Stands in for the Unity engine's web layer: UnityWebRequest over System.Net.Http, every URL sent to GAME_SERVER_URL.
using System;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class UnityWebRequest : IDisposable
    {
        public const string kHttpVerbGET = "GET";
        public const string kHttpVerbPOST = "POST";
        static readonly HttpClient client = new HttpClient { Timeout = Timeout.InfiniteTimeSpan };

        public string url { get; set; }
        public string method { get; set; } = kHttpVerbGET;
        public int timeout { get; set; }
        public DownloadHandler downloadHandler { get; set; }
        public long responseCode { get; private set; }
        public string error { get; private set; }
        public bool isNetworkError { get; private set; }
        public bool isHttpError => responseCode >= 400;
        public bool isDone => done;
        volatile bool done;
        byte[] body;
        string contentType;

        public UnityWebRequest() { }
        public UnityWebRequest(string url) { this.url = url; }
        public UnityWebRequest(string url, string method) { this.url = url; this.method = method; }

        public static UnityWebRequest Get(string url) => new UnityWebRequest(url) { downloadHandler = new DownloadHandlerBuffer() };
        public static UnityWebRequest Post(string url, WWWForm form) => new UnityWebRequest(url, kHttpVerbPOST)
        {
            downloadHandler = new DownloadHandlerBuffer(),
            body = form.data,
            contentType = "application/x-www-form-urlencoded",
        };

        /// <summary>GAME_SERVER_URL's scheme, host and port with the URL's path and query; null when the setting is unset.</summary>
        static Uri Target(string url)
        {
            string server = Environment.GetEnvironmentVariable("GAME_SERVER_URL");
            if (string.IsNullOrEmpty(server) || !Uri.TryCreate(url, UriKind.Absolute, out Uri u)) return null;
            var b = new UriBuilder(server.TrimEnd('/')) { Path = u.AbsolutePath, Query = u.Query.TrimStart('?') };
            return b.Uri;
        }

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            var op = new UnityWebRequestAsyncOperation(this);
            Uri target = Target(url);
            if (target == null) { Fail("Cannot resolve destination host"); return op; }
            var msg = new HttpRequestMessage(new HttpMethod(method), target);
            if (body != null) msg.Content = new ByteArrayContent(body) { Headers = { { "Content-Type", contentType } } };
            var cts = timeout > 0 ? new CancellationTokenSource(TimeSpan.FromSeconds(timeout)) : new CancellationTokenSource();
            Task.Run(async () =>
            {
                try
                {
                    using HttpResponseMessage r = await client.SendAsync(msg, cts.Token);
                    byte[] data = await r.Content.ReadAsByteArrayAsync(cts.Token);
                    responseCode = (long)r.StatusCode;
                    if (responseCode >= 400) error = "HTTP/1.1 " + responseCode + " " + r.ReasonPhrase;
                    downloadHandler?.Receive(data);
                    done = true;
                }
                catch (Exception e) { Fail(e is OperationCanceledException ? "Request timeout" : e.Message); }
                finally { cts.Dispose(); }
            });
            return op;
        }

        void Fail(string message)
        {
            isNetworkError = true;
            error = message;
            done = true;
        }

        public void Abort() { }
        public void Dispose() { }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        public UnityWebRequest webRequest { get; }
        internal UnityWebRequestAsyncOperation(UnityWebRequest request) { webRequest = request; }
        public override bool isDone => webRequest.isDone;
    }

    public class DownloadHandler : IDisposable
    {
        byte[] received;
        internal virtual void Receive(byte[] data) => received = data;
        public byte[] data => received;
        public string text
        {
            get
            {
                if (received == null) return null;
                int skip = received.Length >= 3 && received[0] == 0xEF && received[1] == 0xBB && received[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(received, skip, received.Length - skip);
            }
        }
        public bool isDone => received != null;
        public void Dispose() { }
    }

    public sealed class DownloadHandlerBuffer : DownloadHandler { }
}
