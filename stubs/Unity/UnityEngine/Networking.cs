// Stand-in for UnityEngine.Networking (UnityWebRequest and its handlers): real HTTP through one HttpClient on a worker task, finished on the frame thread by EngineLoop.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
	public class UnityWebRequest
	{
		static readonly HttpClient s_Client = new HttpClient(new HttpClientHandler { UseProxy = false, UseCookies = false })
		{
			Timeout = Timeout.InfiniteTimeSpan,
		};
		static int s_InFlight;

		// Requests sent and not yet finished on the frame thread.
		public static int InFlight => Volatile.Read(ref s_InFlight);

		readonly Dictionary<string, string> m_Headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
		UnityWebRequestAsyncOperation m_Operation;

		public UnityWebRequest(string url, string method) { this.url = url; this.method = method; }

		public string url { get; set; }
		public string method { get; set; }
		public UploadHandler uploadHandler { get; set; }
		public DownloadHandler downloadHandler { get; set; }
		// Seconds; 0 means no limit.
		public int timeout { get; set; }
		// Kept for the callers; the body is sent with its length.
		public bool chunkedTransfer { get; set; }

		public bool isDone { get; private set; }
		public string error { get; private set; }
		public long responseCode { get; private set; }
		// No answer came (refused, timed out, no such file).
		public bool isNetworkError { get; private set; }
		// An answer came with an HTTP error status.
		public bool isHttpError => responseCode >= 400;

		public static UnityWebRequest Get(string uri) => new UnityWebRequest(uri, "GET") { downloadHandler = new DownloadHandlerBuffer() };
		public static UnityWebRequest Get(Uri uri) => Get(uri.AbsoluteUri);

		// The form data is URL-escaped and sent as a form.
		public static UnityWebRequest Post(string uri, string postData)
		{
			byte[] data = string.IsNullOrEmpty(postData) ? new byte[0] : Encoding.UTF8.GetBytes(WebUtility.UrlEncode(postData));
			var upload = new UploadHandlerRaw(data) { contentType = "application/x-www-form-urlencoded" };
			return new UnityWebRequest(uri, "POST") { downloadHandler = new DownloadHandlerBuffer(), uploadHandler = upload };
		}

		public void SetRequestHeader(string name, string value) { m_Headers[name] = value; }

		public UnityWebRequestAsyncOperation SendWebRequest()
		{
			if (m_Operation != null) throw new InvalidOperationException("sent twice");
			m_Operation = new UnityWebRequestAsyncOperation(this);
			Interlocked.Increment(ref s_InFlight);
			Task.Run(() =>
			{
				var uri = new Uri(url);
				return uri.IsFile ? Task.FromResult(ReadFile(uri)) : Send(BuildMessage(uri), timeout);
			}).ContinueWith(t =>
			{
				Outcome outcome = t.IsFaulted ? Outcome.Failed(t.Exception.GetBaseException().Message) : t.Result;
				EngineLoop.EnqueueCompletion(() => Finish(outcome));
			});
			return m_Operation;
		}

		sealed class Outcome
		{
			public bool NoAnswer;
			public string Error;
			public long Code;
			public byte[] Body;

			public static Outcome Failed(string error) => new Outcome { NoAnswer = true, Error = error };
		}

		HttpRequestMessage BuildMessage(Uri uri)
		{
			var message = new HttpRequestMessage(new HttpMethod(method), uri);
			if (uploadHandler != null)
			{
				message.Content = new ByteArrayContent(uploadHandler.data ?? new byte[0]);
				message.Content.Headers.TryAddWithoutValidation("Content-Type", uploadHandler.contentType ?? "application/octet-stream");
			}
			foreach (KeyValuePair<string, string> h in m_Headers)
			{
				if (h.Key.Equals("Content-Type", StringComparison.OrdinalIgnoreCase))
				{
					if (message.Content == null) continue;
					message.Content.Headers.Remove("Content-Type");
					message.Content.Headers.TryAddWithoutValidation("Content-Type", h.Value);
				}
				else if (!message.Headers.TryAddWithoutValidation(h.Key, h.Value))
					message.Content?.Headers.TryAddWithoutValidation(h.Key, h.Value);
			}
			return message;
		}

		static async Task<Outcome> Send(HttpRequestMessage message, int timeoutSeconds)
		{
			using (var cts = new CancellationTokenSource())
			{
				if (timeoutSeconds > 0) cts.CancelAfter(TimeSpan.FromSeconds(timeoutSeconds));
				try
				{
					using (HttpResponseMessage response = await s_Client.SendAsync(message, cts.Token).ConfigureAwait(false))
					{
						byte[] body = await response.Content.ReadAsByteArrayAsync(cts.Token).ConfigureAwait(false);
						int code = (int)response.StatusCode;
						// The error text for an error status is only "HTTP" and the code, shorter
						// than Unity's, which also names the status line's reason phrase.
						return new Outcome { Error = code >= 400 ? "HTTP " + code : null, Code = code, Body = body };
					}
				}
				catch (OperationCanceledException)
				{
					return Outcome.Failed("timed out");
				}
				catch (HttpRequestException e)
				{
					return Outcome.Failed(e.Message);
				}
			}
		}

		static Outcome ReadFile(Uri uri)
		{
			if (!File.Exists(uri.LocalPath)) return Outcome.Failed("no file " + uri.LocalPath);
			return new Outcome { Code = 200, Body = File.ReadAllBytes(uri.LocalPath) };
		}

		// On the frame thread.
		void Finish(Outcome outcome)
		{
			isNetworkError = outcome.NoAnswer;
			error = outcome.Error;
			responseCode = outcome.Code;
			if (downloadHandler != null) downloadHandler.m_Data = outcome.Body ?? new byte[0];
			isDone = true;
			Interlocked.Decrement(ref s_InFlight);
			m_Operation.Complete();
		}
	}

	public sealed class UnityWebRequestAsyncOperation : AsyncOperation
	{
		internal UnityWebRequestAsyncOperation(UnityWebRequest request) { webRequest = request; }

		public UnityWebRequest webRequest { get; }
	}

	public abstract class UploadHandler
	{
		public byte[] data { get; protected set; }
		public string contentType { get; set; }
	}

	public sealed class UploadHandlerRaw : UploadHandler
	{
		public UploadHandlerRaw(byte[] data) { this.data = data; }
	}

	public abstract class DownloadHandler
	{
		internal byte[] m_Data;

		public byte[] data => m_Data;
		public string text => m_Data == null ? null : Encoding.UTF8.GetString(m_Data);
	}

	public sealed class DownloadHandlerBuffer : DownloadHandler { }
}
