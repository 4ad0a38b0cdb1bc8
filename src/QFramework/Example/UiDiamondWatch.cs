using UnityEngine;
using UnityEngine.UI;
using QFramework;

namespace QFramework.Example
{
	/// <summary>
	/// Panel half of the diamond watch dialog, whose generated half holds no widgets.
	/// </summary>
	public partial class UiDiamondWatch : UIPanel
	{
		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}

		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiDiamondWatchData ?? new UiDiamondWatchData();
		}

		protected override void OnOpen(IUIData uiData = null)
		{
		}

		protected override void OnShow()
		{
		}

		protected override void OnHide()
		{
		}

		protected override void OnClose()
		{
		}
	}
}
