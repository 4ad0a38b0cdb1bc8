namespace QFramework.Example
{
	/// <summary>
	/// "My friends": type picks the tab (1 level-1 friends, 2 level-2 friends, 3 friends who have
	/// not withdrawn yet); FriendDataMgr pages each tab with page1..3.
	/// </summary>
	public class VmFriendMyInvite : VmPage
	{
		public VmInt type = new VmInt(1);
		public VmBtn BtnClose = new VmBtn();
		public VmBtn BtnSearch = new VmBtn();
		public VmTog TogOne = new VmTog(1);
		public VmTog TogTwo = new VmTog(2);
		public VmTog TogThree = new VmTog(3);
		public VmString TxtOneNum = new VmString();
		public VmString TxtTwoNum = new VmString();

		public VmFriendMyInvite()
		{
			BtnClose.DelOnBtn = () =>
			{
				BtnClose.SetEnable();
				UIKit.ClosePanel<UiFriendMyInvite>();
			};
			BtnSearch.DelOnBtn = () =>
			{
				UIKit.OpenPanel<UiFriendSearch>(UILevel.PopUI);
				BtnSearch.SetEnable();
			};
			TogOne.DelOnTog = (bool isOn) => { if (isOn) ShowTab(TogOne.Index, 1); };
			TogTwo.DelOnTog = (bool isOn) => { if (isOn) ShowTab(TogTwo.Index, 1); };
			TogThree.DelOnTog = (bool isOn) => { if (isOn) ShowTab(TogThree.Index, 0); };
		}

		/// <summary>
		/// Makes the tab's list (once) and shows only that one.
		/// </summary>
		private void ShowTab(int tab, int isWithdraw)
		{
			type.Value = tab;
			UiCenter.Instance.ShowFriendMyInvite(tab, isWithdraw);
			var ui = UIKit.GetPanel<UiFriendMyInvite>();
			for (int i = 0; i < ui.tempScrolls.Count; i++)
			{
				if (ui.tempScrolls[i])
				{
					ui.tempScrolls[i].SetActive(type.Value == i + 1);
				}
			}
		}

		/// <summary>
		/// Friend counts of both levels, from the reply of a list refresh.
		/// </summary>
		public void UpdateFriCount(FriendMyInvite info)
		{
			TxtOneNum.Value = string.Format("一级好友({0})", info.data.invite_level_1);
			TxtTwoNum.Value = string.Format("二级好友({0})", info.data.invite_level_2);
		}
	}
}
