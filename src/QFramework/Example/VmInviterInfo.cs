namespace QFramework.Example
{
	/// <summary>
	/// Contact card of my inviter, the star inviter or a friend: head, name and the WeChat and QQ
	/// accounts, each of which can be copied.
	/// </summary>
	public class VmInviterInfo : VmBase
	{
		public VmString TxtTitle = new VmString("我的邀请人");
		public VmString HeadIcon = new VmString();
		public VmString TxtName = new VmString();
		public VmString TxtWechat = new VmString();
		public VmString TxtQQ = new VmString();
		public VmBtn BtnCopyWechat = new VmBtn();
		public VmBtn BtnCopyQQ = new VmBtn();
		public VmBtn BtnClose = new VmBtn();

		public VmInviterInfo()
		{
			BtnCopyWechat.DelOnBtn = () =>
			{
				UniClipboard.SetText(TxtWechat.Value);
				Singleton<UiCenter>.Instance.ShowToast("复制成功");
				BtnCopyWechat.SetEnable(true);
			};
			BtnCopyQQ.DelOnBtn = () =>
			{
				UniClipboard.SetText(TxtQQ.Value);
				Singleton<UiCenter>.Instance.ShowToast("复制成功");
				BtnCopyQQ.SetEnable(true);
			};
			BtnClose.DelOnBtn = () =>
			{
				BlackBg.Pop();
				BtnClose.SetEnable(true);
			};
		}

		/// <summary>
		/// Pushes the card for the inviter of the tribute screen: type 1 my inviter, type 2 the star
		/// inviter that the friendship page shows.
		/// </summary>
		public void ShowInviterInfo(DataFriendShip data, int type)
		{
			BlackBg.Push<UiInviterInfo>(UILevel.PopUI, null, UILevel.PopUI);
			if (type == 2)
			{
				VmFriendship2 friendship = VmCenter.GetVm<VmFriendship2>();
				Show("星级邀请人", friendship.StarInviteHead.Value, friendship.StarInviteName.Value, "", "");
				return;
			}
			FriendShipLastInfo info = data.last_user != null && data.last_user.is_exist == 1 ? data.last_user.info : null;
			if (info == null)
			{
				Show("我的邀请人", "", "暂无邀请人", "", "");
				return;
			}
			Show("我的邀请人", info.head_img, info.user_nickname, info.wx_account, info.qq_account);
		}

		public void UpdateVm(InviteInfo info)
		{
			Show("我的邀请人", info.head_img, info.user_nickname, info.wx_account, info.qq_account);
		}

		public void UpdateFriVisit(ItemFriVisit fri)
		{
			Show("联系好友", fri.head_img, fri.user_nickname, fri.wx_account, fri.qq_account);
		}

		/// <summary>
		/// A missing account shows "暂无" and cannot be copied.
		/// </summary>
		void Show(string title, string head, string name, string wx, string qq)
		{
			TxtTitle.Value = title;
			HeadIcon.Value = head;
			TxtName.Value = name;
			TxtWechat.Value = wx.IsNotNullAndEmpty() ? wx : "暂无";
			TxtQQ.Value = qq.IsNotNullAndEmpty() ? qq : "暂无";
			BtnCopyWechat.Interactable.Value = wx.IsNotNullAndEmpty();
			BtnCopyQQ.Interactable.Value = qq.IsNotNullAndEmpty();
		}
	}
}
