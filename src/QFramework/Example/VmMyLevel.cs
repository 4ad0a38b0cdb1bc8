namespace QFramework.Example
{
	/// <summary>
	/// Level rewards pop-up. Its rows are loaded by SuperScrollView.LvDataMgr; the header shows
	/// the highest level the player has reached (a level whose reward is claimable or claimed).
	/// </summary>
	public class VmMyLevel : VmBase
	{
		public VmString TxtMyLevel = new VmString();
		public VmBtn BtnClose = new VmBtn();

		public VmMyLevel()
		{
			BtnClose.DelOnBtn = () =>
			{
				UIKit.ClosePanel<UiMyLevel>();
				BtnClose.SetEnable(true);
			};
		}

		public void UpdateVm(InfoLevel info)
		{
			int level = 0;
			foreach (ItemLevel item in info.data.list)
			{
				if (item.status != 0 && item.level > level)
				{
					level = item.level;
				}
			}
			TxtMyLevel.Value = $"当前等级：{level}";
		}
	}
}
