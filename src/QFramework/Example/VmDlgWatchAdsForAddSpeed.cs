namespace QFramework.Example
{
	/// <summary>
	/// Out of power for the speed-up: an ad fills the power again (index/add_power); num is the ad
	/// count left today.
	/// </summary>
	public class VmDlgWatchAdsForAddSpeed : VmBase
	{
		public VmString TxtTips = new VmString();
		public VmBtn BtnWatch = new VmBtn();
		public VmBtn BtnClose = new VmBtn();

		public VmDlgWatchAdsForAddSpeed()
		{
			BtnClose.DelOnBtn = () =>
			{
				BlackBg.Pop();
				BtnClose.SetEnable(true);
			};
			BtnWatch.DelOnBtn = () =>
			{
				AdsMgr.Ins.ShowAdsForReward(2, (id) =>
				{
					BlackBg.Pop();
					ItemUserPower power = DataMng.Instance.HomeIndex.data.userpower;
					power.speed_watch_num--;
					DataMng.Instance.DataItemUserPower.power = DataMng.Instance.DataItemUserPower.max;
					DataMng.mUserData.CountCurAdsAddSpeed++;
					DataMng.SaveData();
					WebCenter.ReqIndexAddPower(BtnWatch, id);
				}, BtnWatch);
			};
		}

		public void ShowUi(bool isFree, int num)
		{
			BlackBg.Push<UiDlgWatchAdsForAddSpeed>(UILevel.PopUI, null, UILevel.PopUI);
			TxtTips.Value = string.Format("摊主体力不足，观看视频恢复体力\n今日剩余{0}次", num);
			BtnWatch.SetEnable(true);
			BtnClose.SetEnable(true);
		}
	}
}
