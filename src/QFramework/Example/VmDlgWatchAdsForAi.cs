namespace QFramework.Example
{
	/// <summary>
	/// A booth's helper has run out (CountAi): an ad, reported through index/watch_ads, gives one
	/// more.
	/// </summary>
	public class VmDlgWatchAdsForAi : VmBase
	{
		public VmBtn BtnWatch = new VmBtn();
		public VmBtn BtnClose = new VmBtn();

		public VmDlgWatchAdsForAi()
		{
			BtnClose.DelOnBtn = () =>
			{
				BlackBg.Pop();
				BtnClose.SetEnable(true);
			};
			BtnWatch.DelOnBtn = () =>
			{
				AdsMgr.Ins.ShowAdsForReward(5, (id) =>
				{
					BlackBg.Pop();
					WebCenter.ReqIndexWatchAds(BtnWatch, id, () =>
					{
						DataMng.mUserData.CountAi++;
						DataMng.SaveData();
					});
				}, BtnWatch);
			};
		}

		public void ShowOnBooth()
		{
			BlackBg.Push<UiDlgWatchAdsForAi>(UILevel.PopUI, null, UILevel.PopUI);
			BtnWatch.SetEnable(true);
			BtnClose.SetEnable(true);
		}
	}
}
