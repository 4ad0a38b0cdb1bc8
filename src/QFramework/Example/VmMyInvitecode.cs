/*
 * UpDateVm fills the card from the invite-code reply. With no master, it only shows the
 * placeholder name and disables copying, leaving earlier fields as they were. The copy button puts
 * the shown invite code on the clipboard.
 */
using UnityEngine;

namespace QFramework.Example
{
	/// <summary>
	/// My master's card (the player who invited me): head, name, ID and social contacts.
	/// </summary>
	public class VmMyInvitecode : VmBase
	{
		public VmString HeadIcon = new VmString();
		public VmString TxtName = new VmString();
		public VmString TxtCode = new VmString();
		public VmString TxtWechat = new VmString();
		public VmString TxtQQ = new VmString();
		public VmBtn BtnCopyCode = new VmBtn();

		public VmMyInvitecode()
		{
			BtnCopyCode.DelOnBtn = () =>
			{
				UniClipboard.SetText(TxtCode.Value);
				Singleton<UiCenter>.Instance.ShowToast("复制成功");
				BtnCopyCode.SetEnable(true);
			};
		}

		public void UpDateVm(InfoInviteCode info)
		{
			InviteInfo master = info.data.invite_info;
			if (master == null)
			{
				TxtName.Value = "暂无师傅";
				BtnCopyCode.Interactable.Value = false;
				return;
			}
			HeadIcon.Value = master.head_img;
			TxtName.Value = master.user_nickname;
			TxtCode.Value = master.invite_code;
			// Missing contact accounts show "暂无" instead of an empty line.
			TxtWechat.Value = master.wx_account.IsNotNullAndEmpty() ? master.wx_account : "暂无";
			TxtQQ.Value = master.qq_account.IsNotNullAndEmpty() ? master.qq_account : "暂无";
			// Copying is allowed only when there is a code to copy.
			BtnCopyCode.Interactable.Value = master.invite_code.IsNotNullAndEmpty();
		}
	}
}
