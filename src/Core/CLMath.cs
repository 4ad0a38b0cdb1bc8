using System;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// Time, text and random helpers.
/// </summary>
public static class CLMath
{
	private static readonly Random sRandom = new Random();

	/// <summary>
	/// Seconds since 1970-01-01 UTC.
	/// </summary>
	public static long GetUnixTime()
	{
		return DateTimeOffset.UtcNow.ToUnixTimeSeconds();
	}

	/// <summary>
	/// The time left until the Unix time end, as "hh:mm:ss" (00:00:00 once it has passed).
	/// </summary>
	public static string GetSpanTimeByEnd(long end)
	{
		return GetSpanTime(end - GetUnixTime());
	}

	/// <summary>
	/// A number of seconds as "hh:mm:ss"; a negative number shows as 00:00:00.
	/// </summary>
	public static string GetSpanTime(long seconds)
	{
		if (seconds < 0)
		{
			seconds = 0;
		}

		return string.Format("{0:D2}:{1:D2}:{2:D2}", seconds / 3600, seconds / 60 % 60, seconds % 60);
	}

	/// <summary>
	/// A Unix time in seconds as local time text in the given format.
	/// </summary>
	public static string LongDateTimeToDateTimeString(long unixTime, string format)
	{
		return DateTimeOffset.FromUnixTimeSeconds(unixTime).LocalDateTime.ToString(format);
	}

	/// <summary>
	/// One entry of the list, each as likely as the others.
	/// </summary>
	public static T RollOneByArr<T>(List<T> list)
	{
		return list[sRandom.Next(list.Count)];
	}

	/// <summary>
	/// A random string of the given length from the chosen sets of characters and custom.
	/// </summary>
	public static string GetRandomString(int length, bool useNumber, bool useLower, bool useUpper, bool useSpecial, string custom)
	{
		string chars = custom ?? "";
		if (useNumber) chars += "0123456789";
		if (useLower) chars += "abcdefghijklmnopqrstuvwxyz";
		if (useUpper) chars += "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
		if (useSpecial) chars += "!\"#$%&'()*+,-./:;<=>?@[\\]^_`{|}~";
		StringBuilder sb = new StringBuilder(length);
		for (int i = 0; i < length; i++)
		{
			sb.Append(chars[sRandom.Next(chars.Length)]);
		}

		return sb.ToString();
	}

	/// <summary>
	/// Compares two dotted versions part by part as numbers (a missing part counts 0): 1 when
	/// version b is newer than version a, -1 when it is older, 0 when they are the same. So the
	/// must-update check, CompareVersion(app version, server version), is positive exactly when the
	/// server names a newer version than the app's.
	/// </summary>
	public static int CompareVersion(string a, string b)
	{
		string[] pa = (a ?? "").Split('.');
		string[] pb = (b ?? "").Split('.');
		for (int i = 0; i < Math.Max(pa.Length, pb.Length); i++)
		{
			int va, vb;
			int.TryParse(i < pa.Length ? pa[i] : "0", out va);
			int.TryParse(i < pb.Length ? pb[i] : "0", out vb);
			if (va != vb)
			{
				return vb > va ? 1 : -1;
			}
		}

		return 0;
	}
}
