// Stand-in for UnityEngine.AndroidJavaObject and AndroidJavaClass: no device here; calls that return a value answer from device.json, void calls are only recorded.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		// Every void call made, in order (method name and arguments).
		public static readonly List<(string Method, object[] Args)> Calls = new List<(string Method, object[] Args)>();

		readonly string m_ClassName;

		public AndroidJavaObject(string className, params object[] args) { m_ClassName = className; }

		public void Call(string methodName, params object[] args)
		{
			lock (Calls) Calls.Add((methodName, args));
		}

		public T Call<T>(string methodName, params object[] args) => DeviceValue<T>(methodName);
		public T CallStatic<T>(string methodName, params object[] args) => DeviceValue<T>(methodName);
		public T GetStatic<T>(string fieldName) => DeviceValue<T>(fieldName);

		public void Dispose() { }

		// The value named by key in device.json (Application.persistentDataPath's if present, else the one shipped beside this assembly); default(T) when absent.
		// A Java object comes back as a new AndroidJavaObject named after the key.
		internal static T DeviceValue<T>(string key)
		{
			JObject settings = LoadSettings();
			if (settings == null || !settings.TryGetValue(key, out JToken token) || token.Type == JTokenType.Null) return default;
			if (typeof(AndroidJavaObject).IsAssignableFrom(typeof(T)))
				return (T)(object)(typeof(T) == typeof(AndroidJavaClass) ? new AndroidJavaClass(key) : new AndroidJavaObject(key));
			try { return token.ToObject<T>(); }
			catch (Exception) { return default; }
		}

		static JObject LoadSettings()
		{
			string path = Path.Combine(Application.persistentDataPath, "device.json");
			if (!File.Exists(path)) path = Path.Combine(Path.GetDirectoryName(typeof(AndroidJavaObject).Assembly.Location) ?? "", "device.json");
			return File.Exists(path) ? JObject.Parse(File.ReadAllText(path)) : null;
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
