// Stand-in for UnityEngine.Application, Screen, Input, SystemInfo and Debug on a headless device (logs go to standard error).
using System;
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		// The player and tests point these at their own folders.
		public static string persistentDataPath { get; set; } = Path.Combine(Path.GetTempPath(), "UnityStandIn", "persistent");
		public static string streamingAssetsPath { get; set; } = Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
	}

	public static class Screen
	{
		public static int width => 1080;
		public static int height => 2340;
	}

	public enum KeyCode
	{
		None = 0,
		Return = 13,
		Escape = 27,
		Space = 32,
	}

	// No keyboard or touch here: no key is ever down.
	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) => false;
	}

	// Answers from the device settings file (see AndroidJavaObject).
	public static class SystemInfo
	{
		public static string deviceModel => AndroidJavaObject.DeviceValue<string>("deviceModel") ?? "Headless";
		public static string operatingSystem => AndroidJavaObject.DeviceValue<string>("operatingSystem") ?? "Android OS";
	}

	public static class Debug
	{
		public static void Log(object message) { Write(null, message); }
		public static void LogError(object message) { Write("Error: ", message); }
		public static void LogException(Exception exception) { Write("Exception: ", exception); }

		static void Write(string prefix, object message) { Console.Error.WriteLine(prefix + message); }
	}
}
