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
	public class UnityWebRequest : IDisposable
	{
		public enum Result
		{
			InProgress,
			Success,
			ConnectionError,
			ProtocolError,
			DataProcessingError,
		}

		public const string kHttpVerbGET = "GET";
		public const string kHttpVerbPOST = "POST";

		static readonly HttpClient s_Client = new HttpClient(new HttpClientHandler { UseProxy = false, UseCookies = false })
		{
			Timeout = Timeout.InfiniteTimeSpan,
		};
		static int s_InFlight;

		// Requests sent and not yet finished on the frame thread.
		public static int InFlight => Volatile.Read(ref s_InFlight);

		readonly Dictionary<string, string> m_Headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
		Dictionary<string, string> m_ResponseHeaders;
		UnityWebRequestAsyncOperation m_Operation;

		public UnityWebRequest() { method = kHttpVerbGET; }
		public UnityWebRequest(string url) : this() { this.url = url; }
		public UnityWebRequest(Uri uri) : this(uri.AbsoluteUri) { }
		public UnityWebRequest(string url, string method) { this.url = url; this.method = method; }

		public UnityWebRequest(string url, string method, DownloadHandler downloadHandler, UploadHandler uploadHandler) : this(url, method)
		{
			this.downloadHandler = downloadHandler;
			this.uploadHandler = uploadHandler;
		}

		public string url { get; set; }
		public string method { get; set; }
		public UploadHandler uploadHandler { get; set; }
		public DownloadHandler downloadHandler { get; set; }
		// Seconds; 0 means no limit.
		public int timeout { get; set; }
		// Kept for the callers; the body is sent with its length, as later Unity versions do.
		public bool chunkedTransfer { get; set; }

		public bool isDone { get; private set; }
		public Result result { get; private set; } = Result.InProgress;
		public string error { get; private set; }
		public long responseCode { get; private set; }
		public bool isNetworkError => result == Result.ConnectionError || result == Result.DataProcessingError;
		public bool isHttpError => result == Result.ProtocolError;

		public static UnityWebRequest Get(string uri) => new UnityWebRequest(uri, kHttpVerbGET, new DownloadHandlerBuffer(), null);
		public static UnityWebRequest Get(Uri uri) => Get(uri.AbsoluteUri);

		// The form data is URL-escaped and sent as application/x-www-form-urlencoded, as Unity does.
		public static UnityWebRequest Post(string uri, string postData)
		{
			byte[] data = string.IsNullOrEmpty(postData) ? new byte[0] : Encoding.UTF8.GetBytes(WebUtility.UrlEncode(postData));
			var upload = new UploadHandlerRaw(data) { contentType = "application/x-www-form-urlencoded" };
			return new UnityWebRequest(uri, kHttpVerbPOST, new DownloadHandlerBuffer(), upload);
		}

		public void SetRequestHeader(string name, string value) { m_Headers[name] = value; }
		public string GetRequestHeader(string name) => m_Headers.TryGetValue(name, out string v) ? v : null;
		public string GetResponseHeader(string name) => m_ResponseHeaders != null && m_ResponseHeaders.TryGetValue(name, out string v) ? v : null;
		public Dictionary<string, string> GetResponseHeaders() => m_ResponseHeaders;

		public UnityWebRequestAsyncOperation SendWebRequest()
		{
			if (m_Operation != null) throw new InvalidOperationException("UnityWebRequest has already been sent; its request cannot be altered");
			m_Operation = new UnityWebRequestAsyncOperation(this);
			Interlocked.Increment(ref s_InFlight);
			Task.Run(() =>
			{
				var uri = new Uri(url);
				return uri.IsFile ? Task.FromResult(ReadFile(uri)) : Send(BuildMessage(uri), timeout);
			}).ContinueWith(t =>
			{
				Outcome outcome = t.IsFaulted ? Outcome.Failed(Result.ConnectionError, t.Exception.GetBaseException().Message) : t.Result;
				EngineLoop.EnqueueCompletion(() => Finish(outcome));
			});
			return m_Operation;
		}

		sealed class Outcome
		{
			public Result Result;
			public string Error;
			public long Code;
			public byte[] Body;
			public Dictionary<string, string> Headers;

			public static Outcome Failed(Result result, string error) => new Outcome { Result = result, Error = error };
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
						var headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
						foreach (var h in response.Headers) headers[h.Key] = string.Join(", ", h.Value);
						foreach (var h in response.Content.Headers) headers[h.Key] = string.Join(", ", h.Value);
						int code = (int)response.StatusCode;
						return new Outcome
						{
							Result = code >= 400 ? Result.ProtocolError : Result.Success,
							Error = code >= 400 ? "HTTP/1.1 " + code + " " + response.ReasonPhrase : null,
							Code = code,
							Body = body,
							Headers = headers,
						};
					}
				}
				catch (OperationCanceledException)
				{
					return Outcome.Failed(Result.ConnectionError, "Request timeout");
				}
				catch (HttpRequestException)
				{
					return Outcome.Failed(Result.ConnectionError, "Cannot connect to destination host");
				}
			}
		}

		static Outcome ReadFile(Uri uri)
		{
			if (!File.Exists(uri.LocalPath)) return Outcome.Failed(Result.ConnectionError, "Cannot connect to destination host");
			return new Outcome { Result = Result.Success, Code = 200, Body = File.ReadAllBytes(uri.LocalPath) };
		}

		// On the frame thread.
		void Finish(Outcome outcome)
		{
			result = outcome.Result;
			error = outcome.Error;
			responseCode = outcome.Code;
			m_ResponseHeaders = outcome.Headers;
			if (downloadHandler != null) downloadHandler.m_Data = outcome.Body ?? new byte[0];
			isDone = true;
			Interlocked.Decrement(ref s_InFlight);
			m_Operation.Complete();
		}

		public void Dispose() { }
	}

	public sealed class UnityWebRequestAsyncOperation : AsyncOperation
	{
		internal UnityWebRequestAsyncOperation(UnityWebRequest request) { webRequest = request; }

		public UnityWebRequest webRequest { get; }
	}

	public abstract class UploadHandler : IDisposable
	{
		public byte[] data { get; protected set; }
		public string contentType { get; set; }
		public void Dispose() { }
	}

	public sealed class UploadHandlerRaw : UploadHandler
	{
		public UploadHandlerRaw(byte[] data) { this.data = data; }
	}

	public abstract class DownloadHandler : IDisposable
	{
		internal byte[] m_Data;

		public byte[] data => m_Data;
		public string text => m_Data == null ? null : Encoding.UTF8.GetString(m_Data);
		public bool isDone => m_Data != null;
		public void Dispose() { }
	}

	public sealed class DownloadHandlerBuffer : DownloadHandler { }
}
