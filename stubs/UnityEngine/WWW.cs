// Stand-in for the Unity engine's legacy WWW: a real HTTP GET through HttpClient (which honours
// http_proxy; this machine itself is always reached directly), waited on with `yield return www`.
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : CustomYieldInstruction, IDisposable
	{
		static readonly HttpClient client = new HttpClient(new HttpClientHandler { Proxy = new LoopbackDirect(HttpClient.DefaultProxy) }) { Timeout = TimeSpan.FromSeconds(10) };

		sealed class LoopbackDirect : System.Net.IWebProxy
		{
			readonly System.Net.IWebProxy proxy;
			public LoopbackDirect(System.Net.IWebProxy proxy) { this.proxy = proxy; }
			public System.Net.ICredentials Credentials { get { return proxy.Credentials; } set { proxy.Credentials = value; } }
			public Uri GetProxy(Uri destination) { return proxy.GetProxy(destination); }
			public bool IsBypassed(Uri host) { return host.IsLoopback || proxy.IsBypassed(host); }
		}
		readonly Task<byte[]> request;

		public WWW(string url)
		{
			request = Fetch(url);
		}

		async Task<byte[]> Fetch(string address)
		{
			using (HttpResponseMessage response = await client.GetAsync(address).ConfigureAwait(false))
			{
				if (!response.IsSuccessStatusCode) throw new HttpRequestException((int)response.StatusCode + " " + response.ReasonPhrase);
				return await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
			}
		}

		public override bool keepWaiting { get { return !request.IsCompleted; } }

		public string error
		{
			get
			{
				if (!request.IsCompleted || request.Status == TaskStatus.RanToCompletion) return null;
				Exception e = request.Exception?.GetBaseException();
				return e == null ? "request cancelled" : e.Message;
			}
		}

		public byte[] bytes { get { return request.Status == TaskStatus.RanToCompletion ? request.Result : new byte[0]; } }
		public string text { get { return new UTF8Encoding(false).GetString(bytes); } }

		// The response is released as soon as it is read, so there is nothing left to free.
		public void Dispose() { }
	}

	// Stand-in for the Unity engine's JsonUtility: public fields filled from the JSON object's members.
	public static class JsonUtility
	{
		static readonly System.Text.Json.JsonSerializerOptions options = new System.Text.Json.JsonSerializerOptions { IncludeFields = true };
		public static T FromJson<T>(string json) { return System.Text.Json.JsonSerializer.Deserialize<T>(json, options); }
	}
}
