namespace QFramework.Example
{
	/// <summary>
	/// A booth's level badge: upgrades the booth for level_fee coins (UiCenter.ReqBoothUpStar, which
	/// shows VmBoothUpStar on success, where the coins are paid).
	/// </summary>
	public class VmBoothUpLevel : VmBase
	{
		public VmString TxtLevel = new VmString();
		public VmString TxtCost = new VmString();
		public VmBtn BtnUp = new VmBtn();
		public VmBtn BtnClose = new VmBtn();

		private DataBooth mData;

		public VmBoothUpLevel()
		{
			BtnClose.DelOnBtn = () =>
			{
				BlackBg.Pop();
				BtnClose.SetEnable(true);
			};
			BtnUp.DelOnBtn = () =>
			{
				if (DataMng.mUserData.Coin < mData.level_fee)
				{
					UiCenter.Instance.ShowToast("金币不足！");
					BtnUp.SetEnable(true);
					return;
				}

				UiCenter.Instance.ReqBoothUpStar(mData, BtnUp);
			};
		}

		public void ShowBoothUpLevel(DataBooth data)
		{
			mData = data;
			BlackBg.Push<UiBoothUpLevel>(UILevel.PopUI, null, UILevel.PopUI);
			TxtLevel.Value = string.Format("Lv.{0} → Lv.{1}", data.level, data.level + 1);
			TxtCost.Value = DataMng.Instance.Coin2Str(data.level_fee);
			BtnUp.SetEnable(true);
			BtnClose.SetEnable(true);
		}
	}
}
