namespace QFramework.Example
{
	/// <summary>
	/// One withdraw option of the wallet. Only one option is selected at a time; VmMyWallet reads
	/// the selected one when withdrawing.
	/// </summary>
	public class VmItemWallet : VmBase
	{
		public VmBool IsSelect = new VmBool(false);
		public VmFloat Money = new VmFloat();
		public VmInt MoneyId = new VmInt();
		public VmInt MoneyAudit = new VmInt();
		public VmString TxtMoney = new VmString();
		public VmBtn BtnSel = new VmBtn();

		public VmItemWallet()
		{
			BtnSel.DelOnBtn = () =>
			{
				VmMyWallet wallet = VmCenter.GetVm<VmMyWallet>();
				for (int i = 0; i < wallet.mList.Value.Count; i++)
				{
					(wallet.mList.Value[i] as VmItemWallet).IsSelect.Value = false;
				}
				IsSelect.Value = true;
				// The diamond count shown for an exchange follows the chosen option.
				if (wallet.TogJewels.IsOn.Value)
				{
					wallet.TogJewels.DelOnTog(true);
				}
				BtnSel.SetEnable(true);
			};
		}

		public override void SetItem(ItemBase val)
		{
			base.SetItem(val);
			ItemOption option = val as ItemOption;
			Money.Value = option.money;
			MoneyId.Value = option.id;
			MoneyAudit.Value = option.is_audit;
			TxtMoney.Value = $"{option.money}元";
			IsSelect.Value = false;
		}
	}
}
