// Stand-in for Unity's WWW: a real HTTP GET of its URL, done in the background. A coroutine that
// yields it resumes when it is done. The client takes the standard proxy settings (http_proxy).
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW
    {
        static readonly HttpClient client = new HttpClient();
        readonly Task<string> request;

        public WWW(string url)
        {
            request = client.GetStringAsync(url);
        }

        public bool isDone => request.IsCompleted;
    }
}
