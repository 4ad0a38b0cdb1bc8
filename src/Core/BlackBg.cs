using System.Collections.Generic;
using QFramework;
using QFramework.Example;

/// <summary>
/// Dialogs opened one over another on a dim backdrop (UiBlackBg) that lies right under the dialog on top:
/// Push opens the backdrop and the dialog, Pop hides the dialog on top, and the backdrop as well once no
/// dialog is left.
/// </summary>
public static class BlackBg
{
	private static readonly List<UIPanel> sStack = new List<UIPanel>();

	public static void Push<T>(UILevel level = UILevel.PopUI, IUIData data = null, UILevel bgLevel = UILevel.PopUI) where T : UIPanel
	{
		UIKit.OpenPanel<UiBlackBg>(bgLevel);
		T panel = UIKit.OpenPanel<T>(level, data);
		sStack.Remove(panel);
		sStack.Add(panel);
		Under(panel);
	}

	// The backdrop sits right under the dialog on top, on that dialog's layer.
	private static void Under(UIPanel top)
	{
		UiBlackBg bg = UIKit.GetPanel<UiBlackBg>();
		bg.transform.SetParent(top.transform.parent, false);
		bg.transform.SetAsLastSibling();
		top.transform.SetAsLastSibling();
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
			UIKit.HidePanel<UiBlackBg>();
		}
		else if (sStack[sStack.Count - 1] != null)
		{
			Under(sStack[sStack.Count - 1]);
		}
	}

	/// <summary>
	/// Pop for callers that want no closing effect; there are none here, so it is Pop.
	/// </summary>
	public static void PopNoEffect()
	{
		Pop();
	}
}
