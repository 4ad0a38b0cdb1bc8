namespace QFramework.Example
{
	/// <summary>
	/// The coins an ad gave on the main screen (BtnGetCoin): they are added and shown.
	/// </summary>
	public class VmGetCoinTip : VmBase
	{
		public VmString TxtCoin = new VmString();
		public VmBtn BtnOk = new VmBtn();

		public VmGetCoinTip()
		{
			BtnOk.DelOnBtn = () =>
			{
				BlackBg.Pop();
				BtnOk.SetEnable(true);
			};
		}

		public void ShowGetCoinTip(float addCoin)
		{
			long coin = (long)DataMng.Instance.GetCoinRate(addCoin);
			BlackBg.Push<UiGetCoinTip>(UILevel.PopUI, null, UILevel.PopUI);
			TxtCoin.Value = "金币+" + DataMng.Instance.Coin2Str(coin);
			DataMng.Instance.AddCoin(coin);
			CL.AudioManager.Ins.PlaySound(CL.AudioManager.AudioType.GetReward);
		}
	}
}
