namespace QFramework.Example
{
	/// <summary>
	/// My earnings page: the player's total earnings and present balance, read from the loaded
	/// user info, with the way on to the wallet.
	/// </summary>
	public class VmMyEarnings : VmBase
	{
		public VmString TxtAmount = new VmString();
		public VmString TxtMyMoney = new VmString();
		public VmBtn BtnWallet = new VmBtn();

		public VmMyEarnings()
		{
			BtnWallet.DelOnBtn = () =>
			{
				Singleton<UiCenter>.Instance.AsyncMyMoney(BtnWallet);
			};
		}

		public void UpdateVm()
		{
			Datauser data = DataMng.mInfoUser.data;
			if (data == null)
			{
				return;
			}
			TxtAmount.Value = $"{data.amount}元";
			TxtMyMoney.Value = $"{data.user_money}元";
		}
	}
}
