namespace QFramework.Example
{
	/// <summary>
	/// The explore card draw: four cards a level (mList), the gathered totals, back (only before
	/// anything is gathered) and take-the-rewards (from level 2 on).
	/// </summary>
	public class VmExlporeDrawView : VmBase
	{
		public VmList<VmItemExporeCard> mList = new VmList<VmItemExporeCard>();
		public VmBtn BtnGetReward = new VmBtn();
		public VmBtn BtnBack = new VmBtn();
		public VmBool ShowBtnBack = new VmBool(true);
		public VmString TxtLevel = new VmString();
		public VmString TxtCoinNum = new VmString();
		public VmString TxtDiamondNum = new VmString();
		public VmString TxtProsperityNum = new VmString();

		public VmExlporeDrawView()
		{
			BtnGetReward.DelOnBtn = () =>
			{
				UIKit.OpenPanel<UiExlporeGetReward>(UILevel.PopUI);
				VmCenter.GetVm<VmExlporeGetReward>().ShowExlporeExit();
				BtnGetReward.SetEnable();
			};
			// Leaving before the first card: nothing gathered, the explorer walks on.
			BtnBack.DelOnBtn = () =>
			{
				UIKit.ClosePanel<UiExlporeDrawView>();
				TypeEventSystem.Send<EventEndTanXian>();
				BtnBack.SetEnable();
			};
		}

		/// <summary>
		/// The level and totals, at the start of each level.
		/// </summary>
		public void UpdateVm()
		{
			TxtLevel.Value = string.Format("第{0}/{1}关", DataMng.Instance.mExlporeLvCur, DataMng.Instance.mExlporeLvMax);
			ShowBtnBack.Value = DataMng.Instance.mExlporeLvCur == 1;
			UpdateNum();
		}

		public void UpdateNum()
		{
			TxtCoinNum.Value = DataMng.Instance.CoinRate(DataMng.Instance.mExlporeCoin).ToString();
			TxtDiamondNum.Value = DataMng.Instance.mExlporeDiamond.ToString();
			TxtProsperityNum.Value = DataMng.Instance.mExlporeProsperity.ToString();
		}
	}
}
