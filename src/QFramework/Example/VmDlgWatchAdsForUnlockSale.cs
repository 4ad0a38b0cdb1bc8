/*
 * Unlock-selling ad dialog: a type-3 rewarded ad passes its id to WebCenter.ReqIndexUpdateSeller;
 * close only pops it.
 */
namespace QFramework.Example
{
	/// <summary>
	/// Unlocks selling by an ad (WebCenter.ReqIndexUpdateSeller, which closes this dialog).
	/// </summary>
	public class VmDlgWatchAdsForUnlockSale : VmBase
	{
		public VmBtn BtnWatch = new VmBtn();
		public VmBtn BtnClose = new VmBtn();

		public VmDlgWatchAdsForUnlockSale()
		{
			BtnClose.DelOnBtn = () =>
			{
				BlackBg.Pop();
				BtnClose.SetEnable(true);
			};
			BtnWatch.DelOnBtn = () =>
			{
				AdsMgr.Ins.ShowAdsForReward(3, (id) => { WebCenter.ReqIndexUpdateSeller(BtnWatch, id); }, BtnWatch);
			};
		}

		public void ShowUi()
		{
			BlackBg.Push<UiDlgWatchAdsForUnlockSale>(UILevel.PopUI, null, UILevel.PopUI);
			// Both buttons are re-enabled on every show.
			BtnWatch.SetEnable(true);
			BtnClose.SetEnable(true);
		}
	}
}
