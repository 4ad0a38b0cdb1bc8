using System.Collections.Generic;
using QFramework;
using QFramework.Example;

/// <summary>
/// Pages opened one over another with the back bar (UiNavigation) on top: Push opens a page and
/// the bar, Pop hides the page on top, and the bar as well once no page is left.
/// </summary>
public static class Navigation
{
	private static readonly List<UIPanel> sStack = new List<UIPanel>();

	public static void Push<T>(IUIData data = null) where T : UIPanel
	{
		Push<T>(UILevel.Common, data);
	}

	public static void Push<T>(UILevel level, IUIData data = null) where T : UIPanel
	{
		T panel = UIKit.OpenPanel<T>(level, data);
		sStack.Remove(panel);
		sStack.Add(panel);
		UIKit.OpenPanel<UiNavigation>(level);
	}

	public static void Pop()
	{
		if (sStack.Count == 0)
		{
			return;
		}

		UIPanel panel = sStack[sStack.Count - 1];
		sStack.RemoveAt(sStack.Count - 1);
		if (panel != null && panel.gameObject.activeSelf)
		{
			panel.Hide();
		}

		if (sStack.Count == 0)
		{
			UIKit.HidePanel<UiNavigation>();
		}
	}
}
