// Stand-in for UnityEngine: WWW (a real HTTP GET in a background task; WWW_REDIRECT=http://127.0.0.1:PORT sends every request there, keeping path and query; unset, requests go to 127.0.0.1).
// A coroutine can `yield return` it: as an IEnumerator it runs until the download is done.
using System;
using System.Collections;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public sealed class WWW : IEnumerator
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
        readonly Task<(byte[] bytes, string error)> task;

        public WWW(string url)
        {
            this.url = url;
            task = Task.Run(() => Get(url));
        }

        static async Task<(byte[], string)> Get(string url)
        {
            try
            {
                var redirect = Environment.GetEnvironmentVariable("WWW_REDIRECT");
                url = (string.IsNullOrEmpty(redirect) ? "http://127.0.0.1" : redirect.TrimEnd('/')) + new Uri(url).PathAndQuery;
                using var response = await client.GetAsync(url);
                var body = await response.Content.ReadAsByteArrayAsync();
                return (body, response.IsSuccessStatusCode ? null : (int)response.StatusCode + " " + response.ReasonPhrase);
            }
            catch (Exception e)
            {
                return (new byte[0], e.Message);
            }
        }

        public string url { get; }
        public bool isDone => task.IsCompleted;
        public byte[] bytes => task.Result.bytes;
        public string error => task.Result.error;
        public string text => new System.IO.StreamReader(new System.IO.MemoryStream(bytes), System.Text.Encoding.UTF8).ReadToEnd();
        public Texture2D texture => new Texture2D { name = url };

        public object Current => null;
        public bool MoveNext() => !isDone;
        public void Reset() { }

        public static string EscapeURL(string s) => Uri.EscapeDataString(s).Replace("%20", "+");
    }
}
