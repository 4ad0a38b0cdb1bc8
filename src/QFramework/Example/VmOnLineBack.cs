using UnityEngine;

namespace QFramework.Example
{
	/// <summary>
	/// Welcome-back dialog with the coins earned offline: collect them, or watch an ad to collect
	/// twice as many (UiCenter.OfflineGet reports the ad).
	/// </summary>
	public class VmOnLineBack : VmBase
	{
		public VmString TxtCoin = new VmString();
		public VmString TxtTime = new VmString();
		public VmBtn BtnGet = new VmBtn();
		public VmBtn BtnGetDouble = new VmBtn();

		private long mCoin;

		public VmOnLineBack()
		{
			BtnGet.DelOnBtn = () =>
			{
				BlackBg.Pop();
				DataMng.Instance.AddCoin(mCoin);
				BtnGet.SetEnable(true);
			};
			BtnGetDouble.DelOnBtn = () =>
			{
				AdsMgr.Ins.ShowAdsForReward(1, (id) =>
				{
					BlackBg.Pop();
					UiCenter.Ins.OfflineGet(id, BtnGetDouble);
					DataMng.Instance.AddCoin(mCoin * 2);
				}, BtnGetDouble, null);
			};
		}

		public void ShowOnLineBack(DataOffline data)
		{
			BlackBg.Push<UiOnLineBack>(UILevel.PopUI, null, UILevel.PopUI);
			mCoin = data.offline_coin;
			TxtCoin.Value = DataMng.Instance.Coin2Str(data.offline_coin);
			TxtTime.Value = "离线时长 " + CLMath.GetSpanTime(data.offline_time);
			BtnGet.SetEnable(true);
			BtnGetDouble.SetEnable(true);
		}
	}
}
