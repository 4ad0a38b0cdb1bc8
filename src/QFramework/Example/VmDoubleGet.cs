/*
 * ShowCoinMult opens the double-income dialog and remembers the button that asked; a type-6
 * rewarded ad extends TimeDouble and reports it, and both reward and close re-enable that button.
 */
namespace QFramework.Example
{
	/// <summary>
	/// Double income: an ad adds double_income_sec seconds of doubled income (DataMng.TimeDouble),
	/// reported through index/add_double_production_time.
	/// </summary>
	public class VmDoubleGet : VmBase
	{
		public VmString TxtTips = new VmString();
		public VmBtn BtnWatch = new VmBtn();
		public VmBtn BtnClose = new VmBtn();

		private VmBtn mBtnFrom;

		public VmDoubleGet()
		{
			BtnClose.DelOnBtn = () =>
			{
				BlackBg.Pop();
				BtnClose.SetEnable(true);
				mBtnFrom?.SetEnable(true);
			};
			BtnWatch.DelOnBtn = () =>
			{
				AdsMgr.Ins.ShowAdsForReward(6, (id) =>
				{
					BlackBg.Pop();
					long now = CLMath.GetUnixTime();
					// Extends from now if the old end has passed, else from that end: now 1000,
					// TimeDouble 1200, double_income_sec 600 gives 1800; TimeDouble 900 gives
					// 1600.
					DataMng.Instance.TimeDouble = System.Math.Max(now, DataMng.Instance.TimeDouble) +
					                              DataMng.Instance.HomeIndex.data.double_data.double_income_sec;
					ModelUser.Instance.AddDoubleTime(BtnWatch);
					mBtnFrom?.SetEnable(true);
					UiCenter.Instance.ShowToast("收益翻倍时间增加");
				}, BtnWatch);
			};
		}

		public void ShowCoinMult(VmBtn btn)
		{
			mBtnFrom = btn;
			BlackBg.Push<UiDoubleGet>(UILevel.PopUI, null, UILevel.PopUI);
			DoubleData data = DataMng.Instance.HomeIndex.data.double_data;
			// double_income_sec 600 shows as 10 minutes; integer division drops any remainder.
			TxtTips.Value = string.Format("观看视频，收益翻{0}倍，持续{1}分钟", data.double_income_set, data.double_income_sec / 60);
			BtnWatch.SetEnable(true);
			BtnClose.SetEnable(true);
		}
	}
}
