/*
 * View model for the social info popup. It validates like the full-screen editor but closes
 * through the black-background stack, and closing without saving stores a preference key made from
 * the user ID and the current date.
 */
using System;
using QFramework;
using UnityEngine;

namespace QFramework.Example
{
	public class VmSocialMesPop : VmBase
	{
		public VmString TxtWeChatId = new VmString();
		public VmString TxtQqId = new VmString();
		public VmBtn BtnSave = new VmBtn();
		public VmBtn BtnClose = new VmBtn();

		public VmSocialMesPop()
		{
			BtnClose.DelOnBtn = () =>
			{
				// 一天内只提示一次
				PlayerPrefs.SetString("SocialMes", DataMng.UserID + DateTime.Now.ToShortDateString());
				
				BlackBg.Pop();
			};

			BtnSave.DelOnBtn = () =>
			{
				// 需要填写用于交流的微信号或QQ号
				if (TxtWeChatId.Value.IsNullOrEmpty() 
				    && TxtQqId.Value.IsNullOrEmpty())
				{
					UiCenter.Instance.ShowToast("社交信息不能保存为空");
					BtnSave.Interactable.Value = true;
					return;
				}

				BlackBg.Pop();
				
				// 提交指令
				WebCenter.Instance.AsyncSetSocialInfo(BtnSave, TxtWeChatId.Value, TxtQqId.Value);
			};
		}

		public void UpdateVm()
		{
			// Only resets the save button; the ID fields keep their previous values.
			BtnSave.Interactable.Value = true;
		}
	}
}
