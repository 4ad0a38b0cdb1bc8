// Stand-in for UnityEngine.PlayerPrefs: typed keys kept in PlayerPrefs.json under Application.persistentDataPath, written on every change.
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static readonly object s_Lock = new object();
		static Dictionary<string, object> s_Values;
		static string s_LoadedFrom;

		static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");

		// Loaded on first use, and again when persistentDataPath moves.
		static Dictionary<string, object> Values
		{
			get
			{
				string path = FilePath;
				if (s_Values != null && s_LoadedFrom == path) return s_Values;
				s_Values = new Dictionary<string, object>();
				s_LoadedFrom = path;
				if (File.Exists(path))
					foreach (KeyValuePair<string, JToken> p in JObject.Parse(File.ReadAllText(path)))
					{
						if (p.Value.Type == JTokenType.Integer) s_Values[p.Key] = p.Value.Value<int>();
						else if (p.Value.Type == JTokenType.String) s_Values[p.Key] = p.Value.Value<string>();
					}
				return s_Values;
			}
		}

		static T Get<T>(string key, T defaultValue)
		{
			lock (s_Lock) return Values.TryGetValue(key, out object v) && v is T t ? t : defaultValue;
		}

		static void Set(string key, object value)
		{
			lock (s_Lock)
			{
				Values[key] = value;
				// This stub writes the file on every set, while Unity keeps changes in memory
				// until Save or quit.
				Write();
			}
		}

		static void Write()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
			File.WriteAllText(FilePath, JsonConvert.SerializeObject(Values, Formatting.Indented));
		}

		public static int GetInt(string key, int defaultValue = 0) => Get(key, defaultValue);
		public static string GetString(string key, string defaultValue = "") => Get(key, defaultValue);

		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }

		internal static void ResetCache()
		{
			lock (s_Lock) s_Values = null;
		}
	}
}
