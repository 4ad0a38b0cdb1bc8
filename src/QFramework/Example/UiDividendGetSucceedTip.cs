/*
 * Panel whose lifecycle hooks are all empty except OnInit, which stores its data.
 */
using UnityEngine;
using UnityEngine.UI;
using QFramework;

namespace QFramework.Example
{
	public partial class UiDividendGetSucceedTip : UIPanel
	{
		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}

		protected override void OnInit(IUIData uiData = null)
		{
			// Null or any other data type gives a new empty UiDividendGetSucceedTipData.
			mData = uiData as UiDividendGetSucceedTipData ?? new UiDividendGetSucceedTipData();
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
