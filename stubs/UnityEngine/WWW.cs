// Stand-in for UnityEngine's WWW: a real HTTP request (GET, or POST with data) through HttpClient, started by the constructor; this machine has no network but loopback, so any other host fails as unreachable without a lookup.
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public sealed class WWW : IDisposable
	{
		static HttpClient s_Client = new HttpClient();

		Task m_Task;
		byte[] m_Bytes;
		string m_Error;

		public WWW(string url)
		{
			m_Task = Run(new HttpRequestMessage(HttpMethod.Get, url));
		}

		public WWW(string url, byte[] postData)
		{
			HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, url);
			request.Content = new ByteArrayContent(postData);
			request.Content.Headers.ContentType = new MediaTypeHeaderValue("application/x-www-form-urlencoded");
			m_Task = Run(request);
		}

		async Task Run(HttpRequestMessage request)
		{
			try
			{
				if (!request.RequestUri.IsLoopback)
					throw new HttpRequestException("Cannot resolve destination host");
				using (HttpResponseMessage response = await s_Client.SendAsync(request).ConfigureAwait(false))
				{
					m_Bytes = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
					if (!response.IsSuccessStatusCode)
						m_Error = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			}
			catch (Exception e)
			{
				m_Error = e.Message;
			}
			finally
			{
				request.Dispose();
			}
		}

		public bool isDone { get { return m_Task.IsCompleted; } }

		public string error { get { return isDone ? m_Error : null; } }

		public byte[] bytes { get { return isDone && m_Bytes != null ? m_Bytes : new byte[0]; } }

		public string text { get { return Encoding.UTF8.GetString(bytes); } }

		public Texture2D texture
		{
			get
			{
				Texture2D texture = new Texture2D(2, 2);
				texture.LoadImage(bytes);
				return texture;
			}
		}

		public void Dispose()
		{
		}
	}
}
