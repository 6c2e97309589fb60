// Stand-in for Unity's WWW: a real HTTP GET of its URL, done in the background. A coroutine that
// yields it resumes when it is done; disposing it cancels a request still running. The client takes
// the standard proxy settings (https_proxy for https URLs).
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : IDisposable
    {
        static readonly HttpClient client = new HttpClient();
        readonly CancellationTokenSource cancel = new CancellationTokenSource();
        readonly Task<string> request;

        public WWW(string url)
        {
            request = client.GetStringAsync(url, cancel.Token);
        }

        public bool isDone => request.IsCompleted;

        public void Dispose()
        {
            cancel.Cancel();
            cancel.Dispose();
        }
    }
}
