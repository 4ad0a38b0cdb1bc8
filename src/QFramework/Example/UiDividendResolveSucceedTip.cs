/*
 * Holds the empty data class for UiDividendResolveSucceedTip and a lifecycle whose only work is
 * storing that data on init.
 */
using UnityEngine;
using UnityEngine.UI;
using QFramework;

namespace QFramework.Example
{
	public class UiDividendResolveSucceedTipData : UIPanelData
	{
	}

	public partial class UiDividendResolveSucceedTip : UIPanel
	{
		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}

		protected override void OnInit(IUIData uiData = null)
		{
			// Anything not of this data type, null included, becomes a new empty object.
			mData = uiData as UiDividendResolveSucceedTipData ?? new UiDividendResolveSucceedTipData();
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
