using System.IO;
using Newtonsoft.Json;
using UnityEngine;

namespace CL
{
	/// <summary>
	/// Local saves: one JSON file per saved type, named after the type, in the app's data folder.
	/// </summary>
	public static class DataBase
	{
		private static readonly JsonSerializerSettings sSettings = new JsonSerializerSettings
		{
			ObjectCreationHandling = ObjectCreationHandling.Replace
		};

		private static string PathOf<T>()
		{
			return Path.Combine(Application.persistentDataPath, typeof(T).Name + ".json");
		}

		/// <summary>
		/// Loads the saved copy into obj; obj is kept as it is when nothing was saved.
		/// </summary>
		public static void Read<T>(ref T obj)
		{
			string path = PathOf<T>();
			if (File.Exists(path))
			{
				obj = JsonConvert.DeserializeObject<T>(File.ReadAllText(path), sSettings);
			}
		}

		public static void Save<T>(T obj)
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllText(PathOf<T>(), JsonConvert.SerializeObject(obj, sSettings));
		}
	}
}
