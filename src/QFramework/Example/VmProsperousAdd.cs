namespace QFramework.Example
{
	/// <summary>
	/// Prosperity task list: each row (UiItemProsperous) runs its own countdown and ad reward.
	/// </summary>
	public class VmProsperousAdd : VmBase
	{
		public VmBtn BtnClose = new VmBtn();
		public VmList mList = new VmList();

		public VmProsperousAdd()
		{
			BtnClose.DelOnBtn = () =>
			{
				BtnClose.SetEnable(true);
				BlackBg.Pop();
			};
		}

		public void UpdateVm(Prosperous info)
		{
			mList.SetListItem<ItemProsperous, VmItemProsperous>(info.data);
		}
	}
}
