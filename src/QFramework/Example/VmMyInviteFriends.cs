namespace QFramework.Example
{
	/// <summary>
	/// Invite-friends poster: the player picks one of the server's backgrounds, which carries the
	/// player's invite QR code and head, and asks for its share link.
	/// </summary>
	public class VmMyInviteFriends : VmBase
	{
		public VmList mList = new VmList();
		public VmString ImgBg = new VmString();
		public VmString ImgQr = new VmString();
		public VmString HeadIcon = new VmString();
		public VmString TxtInviteCode = new VmString();
		public VmBtn BtnShare = new VmBtn();
		public VmBtn BtnClose = new VmBtn();

		/// <summary>
		/// Id of the chosen background, sent with the share request.
		/// </summary>
		public int CurBgId;

		public VmMyInviteFriends()
		{
			BtnShare.DelOnBtn = () =>
			{
				MonoSingleton<ModelUser>.Instance.AsyncShareLink(BtnShare, CurBgId);
			};
			BtnClose.DelOnBtn = () =>
			{
				UIKit.HidePanel<UiMyInviteFriend>();
				BtnClose.SetEnable(true);
			};
		}

		public void UpdateVm(InfoSelectBackground info)
		{
			ImgQr.Value = info.data.qr_path;
			HeadIcon.Value = info.data.head_img;
			if (DataMng.mInfoUser.data != null)
			{
				TxtInviteCode.Value = $"邀请码：{DataMng.mInfoUser.data.invite_code}";
			}
			mList.SetListItem<DataBg, VmItemInviteBg>(info.data.background);
			// The first background is chosen until the player picks another.
			if (mList.Value.Count >= 1)
			{
				(mList.Value[0] as VmItemInviteBg).Select();
			}
		}

		/// <summary>
		/// Called by a row when it is chosen: it becomes the only chosen row and the poster's
		/// background.
		/// </summary>
		public void SelectBg(VmItemInviteBg row)
		{
			for (int i = 0; i < mList.Value.Count; i++)
			{
				VmItemInviteBg other = mList.Value[i] as VmItemInviteBg;
				other.IsSelect.Value = other == row;
			}
			CurBgId = row.Bg.id;
			ImgBg.Value = row.Bg.thumb;
		}
	}
}
