// Stand-in for the Unity engine: WWW, WWWForm, WaitForSeconds and JsonUtility.
// WWW sends a real HTTP POST of its form. The setting WWW_HOST_MAP ("host=http://127.0.0.1:PORT", several
// joined by ';') points a host name at an address on this machine; a request to a host it does not name
// fails as it would offline, without reaching the network.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text.Json;

namespace UnityEngine
{
    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

        public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
    }

    /// <summary>The request is made when the WWW is created, so it is done by the time a coroutine yields it.
    /// A failure sets error; an HTTP error keeps its body in text.</summary>
    public class WWW : IDisposable
    {
        private static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

        public static Dictionary<string, string> hostMap = (Environment.GetEnvironmentVariable("WWW_HOST_MAP") ?? "")
            .Split(';').Select(e => e.Split('=', 2)).Where(p => p.Length == 2).ToDictionary(p => p[0].Trim(), p => p[1].Trim());

        private HttpResponseMessage response;

        public string text { get; private set; } = "";

        public string error { get; private set; }

        public WWW(string url, WWWForm form)
        {
            var uri = new Uri(url);
            try
            {
                if (!hostMap.TryGetValue(uri.Host, out string target)) throw new HttpRequestException("offline: WWW_HOST_MAP does not name " + uri.Host);
                uri = new Uri(target.TrimEnd('/') + uri.PathAndQuery);
                response = client.Send(new HttpRequestMessage(HttpMethod.Post, uri) { Content = new FormUrlEncodedContent(form.fields) });
                text = response.Content.ReadAsStringAsync().Result;
                if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
            }
            catch (Exception e)
            {
                error = "POST " + uri + " failed: " + e.Message;
            }
        }

        public void Dispose()
        {
            response?.Dispose();
            response = null;
        }
    }

    public static class JsonUtility
    {
        /// <summary>Maps public fields by name; an empty or broken text throws.</summary>
        public static T FromJson<T>(string json)
        {
            return JsonSerializer.Deserialize<T>(json, new JsonSerializerOptions { IncludeFields = true });
        }
    }
}
