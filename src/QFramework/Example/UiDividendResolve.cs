/*
 * Declares the empty data class for UiDividendResolve; the panel only stores its data on init and
 * leaves every other hook empty.
 */
using UnityEngine;
using UnityEngine.UI;
using QFramework;

namespace QFramework.Example
{
	public class UiDividendResolveData : UIPanelData
	{
	}

	public partial class UiDividendResolve : UIPanel
	{
		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}

		protected override void OnInit(IUIData uiData = null)
		{
			// Falls back to a new empty object when no matching data is passed.
			mData = uiData as UiDividendResolveData ?? new UiDividendResolveData();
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
