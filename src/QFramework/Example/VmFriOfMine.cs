/*
 * View model behind the friend-detail popup. The constructor wires the close and copy commands
 * once. UpdateVm then fills every display value from one ItemFriVisit record and rebinds the
 * delete command so it captures that record. Each handler calls SetEnable(true) on its own button.
 */
using Loxodon.Framework.ViewModels;

namespace QFramework.Example
{
	public class VmFriOfMine : VmBase
	{
		public VmString TxtTitle = new VmString();
		public VmBtn BtnClose = new VmBtn();
		public VmString HeadIcon = new VmString();
		public VmString UserName = new VmString();
		public VmString TxtWechat = new VmString();
		public VmString TxtQQ = new VmString();
		public VmBtn BtnCopyWechat = new VmBtn();
		public VmBtn BtnCopyQQ = new VmBtn();
		public VmBtn BtnDelete = new VmBtn();
		
		public VmString TxtHeContr = new VmString();
		public VmString TxtIcontr = new VmString();
		public VmBool IsShowCont = new VmBool();
		
		public VmFriOfMine()
		{
			BtnClose.DelOnBtn = () =>
			{
				BtnClose.SetEnable(true);
				BlackBg.Pop();
			};
			
			BtnCopyWechat.DelOnBtn = () =>
			{
				UniClipboard.SetText(TxtWechat.Value);
				UiCenter.Instance.ShowToast("复制成功");
				BtnCopyWechat.SetEnable(true);
			};
			
			BtnCopyQQ.DelOnBtn = () =>
			{
				UniClipboard.SetText(TxtQQ.Value);
				UiCenter.Instance.ShowToast("复制成功");
				BtnCopyQQ.SetEnable(true);
			};
		}
		
		public void UpdateVm(ItemFriVisit info)
		{
			TxtTitle.Value = "我的好友";
			// When the head image is missing, the default picture under WebUtil.domain is used.
			HeadIcon.Value = info.head_img.IsNotNullAndEmpty() ? info.head_img :WebUtil.domain + "static/home/default_head.jpg";
			UserName.Value = info.user_nickname + " ID:" + info.invite_code;
			TxtWechat.Value = info.wx_account.IsNotNullAndEmpty() ? info.wx_account : "暂无";
			TxtQQ.Value = info.qq_account.IsNotNullAndEmpty() ? info.qq_account : "暂无";
			// A copy button is interactable only when its account is non-empty, so the placeholder
			// text cannot be copied.
			BtnCopyWechat.Interactable.Value = info.wx_account.IsNotNullAndEmpty();
			BtnCopyQQ.Interactable.Value = info.qq_account.IsNotNullAndEmpty();
			TxtIcontr.Value = info.total_coin;
			// Reassigned on every UpdateVm so the handler acts on the latest record. Only a record
			// whose is_deleted equals 1 opens the delete popup; any other record gets a toast
			// instead.
			BtnDelete.DelOnBtn = () =>
			{
				BtnDelete.SetEnable(true);
				if (info.is_deleted != 1)
				{
					UiCenter.Instance.ShowToast("不能删除自己的师傅");
					return;
				}
				BlackBg.Push<UiFriAddDelete>(UILevel.PopUI, null, UILevel.PopUI);
				VmCenter.GetVm<VmFriAddDelete>().UpdateDeleteVm(info);
			};
			IsShowCont.Value = info.is_master == 0;
		}
	}
}
