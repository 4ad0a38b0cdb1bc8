/*
 * View model behind the full-screen social account editor. UpdateVm loads the saved IDs from
 * cached user info. The save handler rejects input only when both IDs are empty; otherwise it
 * leaves the screen and submits both values.
 */
using QFramework;
using UnityEngine;

namespace QFramework.Example
{
	public class VmSocialMes : VmBase
	{
		public VmString TxtWeChatId = new VmString();
		public VmString TxtQqId = new VmString();
		public VmBtn BtnSave = new VmBtn();

		public VmSocialMes()
		{
			BtnSave.DelOnBtn = () =>
			{
				// 需要填写用于交流的微信号或QQ号
				if (TxtWeChatId.Value.IsNullOrEmpty()
				    && TxtQqId.Value.IsNullOrEmpty())
				{
					UiCenter.Instance.ShowToast("社交信息不能保存为空");
					// Turns the save button back on after a rejected attempt so the user can try
					// again.
					BtnSave.Interactable.Value = true;
					return;
				}

				Navigation.Pop();
				
				// 提交指令
				WebCenter.Instance.AsyncSetSocialInfo(BtnSave, TxtWeChatId.Value, TxtQqId.Value);
			};
		}

		public void UpdateVm()
		{
			// If the user reply code is not 1, both fields are cleared instead of keeping old
			// values.
			if (DataMng.mInfoUser.code == 1)
			{
				TxtWeChatId.Value = DataMng.mInfoUser.data.wx_account.IsNotNullAndEmpty()
					? DataMng.mInfoUser.data.wx_account
					: "";
				TxtQqId.Value = DataMng.mInfoUser.data.qq_account.IsNotNullAndEmpty()
					? DataMng.mInfoUser.data.qq_account
					: "";
			}
			else
			{
				TxtWeChatId.Value = "";
				TxtQqId.Value = "";
			}

			BtnSave.Interactable.Value = true;
		}
	}
}
