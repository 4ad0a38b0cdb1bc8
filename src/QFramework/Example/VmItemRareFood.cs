namespace QFramework.Example
{
	/// <summary>
	/// View model for one rare food of the cook list; a tap opens its cooking window.
	/// </summary>
	public class VmItemRareFood : VmBase
	{
		public VmString Icon = new VmString();
		public VmString TxtName = new VmString();
		public VmBool IsMake = new VmBool(false);
		public VmBtn BtnClick = new VmBtn();

		public VmItemRareFood()
		{
			BtnClick.DelOnBtn = () =>
			{
				BtnClick.SetEnable(true);
				UiCenter.Instance.ShowRareFoodWin(mItem as ItemRareFood);
			};
		}

		public override void SetItem(ItemBase val)
		{
			base.SetItem(val);
			ItemRareFood item = val as ItemRareFood;
			Icon.Value = item.thumb;
			TxtName.Value = item.title ?? "";
			IsMake.Value = item.is_make == 1;
		}
	}
}
