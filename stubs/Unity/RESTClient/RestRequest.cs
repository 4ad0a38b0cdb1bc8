// Stand-in for the RESTClient plug-in: a request over UnityWebRequest and its text response.
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine.Networking;

namespace RESTClient
{
	public enum Method
	{
		GET,
		POST
	}

	public interface IRestResponse<T>
	{
		bool IsError { get; }

		string ErrorMessage { get; }

		long StatusCode { get; }

		T Content { get; }
	}

	internal class RestResponse<T> : IRestResponse<T>
	{
		public bool IsError { get; set; }

		public string ErrorMessage { get; set; }

		public long StatusCode { get; set; }

		public T Content { get; set; }
	}

	public class RestRequest
	{
		public UnityWebRequest Request { get; private set; }

		public RestRequest(string url, Method method)
		{
			Request = new UnityWebRequest(url, method.ToString());
			Request.downloadHandler = new DownloadHandlerBuffer();
		}

		public void AddHeader(string key, string value)
		{
			Request.SetRequestHeader(key, value);
		}

		public void AddHeadersList(List<KeyValuePair<string, string>> headers)
		{
			foreach (KeyValuePair<string, string> header in headers)
			{
				AddHeader(header.Key, header.Value);
			}
		}

		public void AddBody(string data, string contentType)
		{
			Request.uploadHandler = new UploadHandlerRaw(Encoding.UTF8.GetBytes(data));
			Request.uploadHandler.contentType = contentType;
			Request.SetRequestHeader("Content-Type", contentType);
		}

		/// <summary>Hands the finished request's text response to the callback.</summary>
		public void GetText(Action<IRestResponse<string>> callback)
		{
			bool isError = Request.isNetworkError || Request.isHttpError;
			callback(new RestResponse<string>
			{
				IsError = isError,
				ErrorMessage = Request.error,
				StatusCode = Request.responseCode,
				Content = isError ? null : Request.downloadHandler.text
			});
		}
	}
}
