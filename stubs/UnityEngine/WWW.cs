// Stand-in for UnityEngine.WWW and WWWForm: real HTTP GET/POST through HttpClient, header keys upper-case as Unity gives them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public sealed class WWWForm
	{
		readonly StringBuilder m_Data = new StringBuilder();

		public void AddField(string fieldName, string value)
		{
			if (m_Data.Length > 0) m_Data.Append('&');
			m_Data.Append(WebUtility.UrlEncode(fieldName)).Append('=').Append(WebUtility.UrlEncode(value ?? ""));
		}

		public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }

		public byte[] data { get { return Encoding.UTF8.GetBytes(m_Data.ToString()); } }

	}

	public sealed class WWW
	{
		static readonly HttpClient s_Client = new HttpClient(new HttpClientHandler { UseCookies = false, UseProxy = false }) { Timeout = TimeSpan.FromSeconds(30) };
		static readonly List<WWW> s_Pending = new List<WWW>();

		readonly Task<HttpResponseMessage> m_Task;
		bool m_Finished;
		byte[] m_Bytes = new byte[0];
		string m_Error;
		Dictionary<string, string> m_Headers = new Dictionary<string, string>();
		Texture2D m_Texture;

		string url;

		public WWW(string url) : this(url, null, null) { }

		public WWW(string url, byte[] postData, Hashtable headers)
		{
			this.url = url;
			var request = new HttpRequestMessage(postData != null ? HttpMethod.Post : HttpMethod.Get, url);
			string contentType = "application/x-www-form-urlencoded";
			if (headers != null)
				foreach (DictionaryEntry h in headers)
				{
					string k = h.Key.ToString(), v = h.Value != null ? h.Value.ToString() : "";
					if (string.Equals(k, "Content-Type", StringComparison.OrdinalIgnoreCase)) contentType = v;
					else request.Headers.TryAddWithoutValidation(k, v);
				}
			if (postData != null)
			{
				request.Content = new ByteArrayContent(postData);
				request.Content.Headers.TryAddWithoutValidation("Content-Type", contentType);
			}
			try
			{
				m_Task = s_Client.SendAsync(request);
			}
			catch (Exception e)
			{
				m_Error = e.Message;
				m_Finished = true;
				return;
			}
			lock (s_Pending) s_Pending.Add(this);
		}

		// The host waits for requests in flight at the start of each frame, so a reply arrives on a later frame.
		internal static void CompletePending()
		{
			WWW[] pending;
			lock (s_Pending) { pending = s_Pending.ToArray(); s_Pending.Clear(); }
			foreach (WWW w in pending) w.Finish();
		}

		void Finish()
		{
			if (m_Finished) return;
			m_Finished = true;
			try
			{
				HttpResponseMessage r = m_Task.GetAwaiter().GetResult();
				m_Bytes = r.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
				m_Headers["STATUS"] = "HTTP/" + r.Version + " " + (int)r.StatusCode + " " + r.ReasonPhrase;
				foreach (var h in r.Headers) m_Headers[h.Key.ToUpperInvariant()] = string.Join(", ", h.Value);
				foreach (var h in r.Content.Headers) m_Headers[h.Key.ToUpperInvariant()] = string.Join(", ", h.Value);
				if ((int)r.StatusCode >= 400) m_Error = (int)r.StatusCode + " " + r.ReasonPhrase;
			}
			catch (Exception e)
			{
				Exception inner = e is AggregateException && e.InnerException != null ? e.InnerException : e;
				m_Error = inner is TaskCanceledException ? "Request timeout" : inner.Message;
			}
		}

		public bool isDone
		{
			get
			{
				if (!m_Finished && m_Task != null && m_Task.IsCompleted)
				{
					lock (s_Pending) s_Pending.Remove(this);
					Finish();
				}
				return m_Finished;
			}
		}

		public string error { get { return isDone ? m_Error : null; } }
		public string text { get { return isDone ? Encoding.UTF8.GetString(m_Bytes) : ""; } }
		public Dictionary<string, string> responseHeaders { get { return isDone ? m_Headers : new Dictionary<string, string>(); } }

		public Texture2D texture
		{
			get
			{
				// Always a blank 2×2 texture named after the URL, unlike Unity, which decodes the
				// downloaded bytes into the texture.
				if (m_Texture == null) m_Texture = new Texture2D(2, 2) { name = url };
				return m_Texture;
			}
		}
	}
}
