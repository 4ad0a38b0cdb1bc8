/*
 * The view model behind UiCompTradeTip. UpdateWaitTip shows a waiting status and disables both
 * buttons. UpdateSuccTip shows the listing-success text and enables them. Either button resets the
 * texts through RestTxt and pops the black background. Both buttons start non-interactable, so the
 * popup cannot be dismissed before the success state is set.
 */
using UnityEngine;
using UniRx;
using DG.Tweening;
using TMPro;
using QFramework;
namespace QFramework.Example
{
	public class VmCompTradeTip : VmBase
	{
		public VmString TxtTitle = new VmString();
		public VmString IconStaple = new VmString();
		public VmString TxtTradeStatus = new VmString();
		public VmString TxtTradeTips = new VmString();
		public VmBtn BtnClose = new VmBtn();
		public VmBtn BtnOK = new VmBtn();
		public VmCompTradeTip()
		{
			BtnClose.Interactable.Value = false;
			BtnClose.DelOnBtn = () =>
			{
				RestTxt();
				BlackBg.Pop();
			};

			BtnOK.Interactable.Value = false;
			BtnOK.DelOnBtn = () =>
			{
				RestTxt();
				BlackBg.Pop();
			};
		}

		/// <summary>
		/// Restores the default title and status and clears the tip; IsStaple's icon value is left
		/// as it was.
		/// </summary>
		public void RestTxt() 
		{
			TxtTitle.Value = "交易";
			TxtTradeStatus.Value = "......";
			TxtTradeTips.Value = "";
		}
		public void UpdateWaitTip(ItemStaple item)
		{
			TxtTitle.Value = "交易";
			IconStaple.Value = item.thumb;
			TxtTradeStatus.Value = "请稍后";
			TxtTradeTips.Value = "";
			BtnClose.Interactable.Value = false;
			BtnOK.Interactable.Value = false;
		}
		public void UpdateSuccTip(ItemStaple item)
		{
			TxtTitle.Value = "上架成功";
			IconStaple.Value = item.thumb;
			TxtTradeStatus.Value = $"<color=#FF5158>恭喜！上架成功！</color>";
			TxtTradeTips.Value = "请等待玩家购买，若一天内无人购买，物品将自动返回仓库。";
			BtnClose.Interactable.Value = true;
			BtnOK.Interactable.Value = true;
		}
	}
}
