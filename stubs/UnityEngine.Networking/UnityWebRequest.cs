// Stands in for the Unity engine's web layer: UnityWebRequest over System.Net.Http, every URL sent to GAME_SERVER_URL.
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class UnityWebRequest : IDisposable
    {
        static readonly HttpClient client = new HttpClient();

        readonly string url, method;
        byte[] body;
        long responseCode;
        internal volatile bool done;

        public DownloadHandler downloadHandler { get; set; }
        public bool isNetworkError { get; private set; }
        public bool isHttpError => responseCode >= 400;

        public UnityWebRequest(string url) : this(url, "GET") { }
        UnityWebRequest(string url, string method) { this.url = url; this.method = method; }

        public static UnityWebRequest Get(string url) => new UnityWebRequest(url) { downloadHandler = new DownloadHandlerBuffer() };
        public static UnityWebRequest Post(string url, WWWForm form) =>
            new UnityWebRequest(url, "POST") { downloadHandler = new DownloadHandlerBuffer(), body = form.data };

        /// <summary>GAME_SERVER_URL's scheme, host and port with the URL's path and query; null when the setting is unset.</summary>
        static Uri Target(string url)
        {
            string server = Environment.GetEnvironmentVariable("GAME_SERVER_URL");
            if (string.IsNullOrEmpty(server) || !Uri.TryCreate(url, UriKind.Absolute, out Uri u)) return null;
            return new UriBuilder(server.TrimEnd('/')) { Path = u.AbsolutePath, Query = u.Query.TrimStart('?') }.Uri;
        }

        /// <summary>Sent on a background task; the operation is done when the reply (or the failure) is in.</summary>
        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            var op = new UnityWebRequestAsyncOperation(this);
            Uri target = Target(url);
            // With GAME_SERVER_URL unset, the request fails at once as a network error, while
            // Unity would send it to the URL's own host.
            if (target == null) { isNetworkError = true; done = true; return op; }
            var msg = new HttpRequestMessage(new HttpMethod(method), target);
            if (body != null)
            {
                msg.Content = new ByteArrayContent(body);
                msg.Content.Headers.Add("Content-Type", "application/x-www-form-urlencoded");
            }
            Task.Run(async () =>
            {
                try
                {
                    using HttpResponseMessage r = await client.SendAsync(msg);
                    byte[] data = await r.Content.ReadAsByteArrayAsync();
                    responseCode = (long)r.StatusCode;
                    downloadHandler?.Receive(data);
                }
                catch (Exception) { isNetworkError = true; }
                done = true;
            });
            return op;
        }

        /// <summary>
        /// Empty in this stub, while Unity's Dispose releases the request's native resources and
        /// its handlers.
        /// </summary>
        public void Dispose() { }
    }

    /// <summary>
    /// Unlike Unity's, this operation has no webRequest property and no completed event, so callers
    /// can only poll isDone.
    /// </summary>
    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        readonly UnityWebRequest request;
        internal UnityWebRequestAsyncOperation(UnityWebRequest request) { this.request = request; }
        public override bool isDone => request.done;
    }

    public class DownloadHandler
    {
        byte[] received;
        internal void Receive(byte[] data) => received = data;
        internal byte[] data => received;
        public string text
        {
            get
            {
                if (received == null) return null;
                int skip = received.Length >= 3 && received[0] == 0xEF && received[1] == 0xBB && received[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(received, skip, received.Length - skip);
            }
        }
    }

    public sealed class DownloadHandlerBuffer : DownloadHandler { }
}
