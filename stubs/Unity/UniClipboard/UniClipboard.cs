// Stand-in for the UniClipboard plug-in: the system clipboard, kept in memory.
public static class UniClipboard
{
	private static string mText = string.Empty;

	public static void SetText(string text)
	{
		mText = text;
	}

	public static string GetText()
	{
		return mText;
	}
}
