using UnityEngine;

namespace QFramework.Example
{
	/// <summary>
	/// Balance (type 3) or diamond (type 4) history. The list is loaded page by page by
	/// SuperScrollView.LogDataMgr through page, size and MaxPage; the diamond view offers giving
	/// diamonds to a friend.
	/// </summary>
	public class VmDetails : VmPage
	{
		public VmString TxtTitle = new VmString();
		public int type;
		public VmBool IsDiamond = new VmBool();
		public VmBtn BtnBack = new VmBtn();
		public VmBtn BtnGive = new VmBtn();

		public VmDetails()
		{
			// Closed rather than hidden, so the next open loads the list of its own type again.
			BtnBack.DelOnBtn = () =>
			{
				UIKit.ClosePanel<UiBalanceDetail>();
				BtnBack.SetEnable(true);
			};
			BtnGive.DelOnBtn = () =>
			{
				BlackBg.Push<UiDiamondGive>(UILevel.PopUI, null, UILevel.PopUI);
				VmCenter.GetVm<VmDiamondGive>().UpdateVm();
				BtnGive.SetEnable(true);
			};
		}
	}
}
