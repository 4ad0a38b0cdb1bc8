/*
 * The view model behind UiCookTip, used for both cooking and composing. The wait methods show
 * progress text, clear IsSucc and disable both buttons. The success methods set the icon and
 * message, raise IsSucc and enable the buttons. Either button pops the background and calls
 * ResetBtnAndTxt, which restores the cooking title, clears the tip, enables the buttons and
 * reinstalls the click handlers through ResetBtn. ShowGetOne pushes the UiCookTip panel itself
 * before filling in its fields.
 */
using UnityEngine;
using QFramework;
using UniRx;
using TMPro;
using DG.Tweening;
namespace QFramework.Example
{
	public class VmCookTip : VmBase
	{
		public VmString TxtTitle = new VmString();
		public VmString IconRareFood = new VmString();
		public VmString TxtCookTip = new VmString();
		public VmBool IsSucc = new VmBool(false);
		public VmBtn BtnClose = new VmBtn();
		public VmBtn BtnOK = new VmBtn();

		public VmCookTip()
		{
			// The buttons stay disabled until a success method or ResetBtnAndTxt enables them.
			BtnClose.Interactable.Value = false;
			BtnClose.DelOnBtn = () =>
			{
				// The popup is popped first, then the fields are reset for the next use.
				BlackBg.Pop();
				ResetBtnAndTxt();
			};

			BtnOK.Interactable.Value = false;
			BtnOK.DelOnBtn = () =>
			{
				BlackBg.Pop();
				ResetBtnAndTxt();
			};
		}

		/// <summary>
		/// Reassigns both click handlers to the same pop-and-reset actions that the constructor
		/// installs.
		/// </summary>
		void ResetBtn()
        {
			BtnClose.DelOnBtn = () =>
			{
				BlackBg.Pop();
				ResetBtnAndTxt();
			};

			BtnOK.DelOnBtn = () =>
			{
				BlackBg.Pop();
				ResetBtnAndTxt();
			};
		}

		public void ResetBtnAndTxt() 
		{
			TxtTitle.Value = "烹饪";
			IsSucc.Value = false;
			TxtCookTip.Value = "";
			BtnClose.Interactable.Value = true;
			BtnOK.Interactable.Value = true;
			// Reinstalls the default handlers after each reset, so the next showing starts with
			// those handlers.
			ResetBtn();
		}
		public void UpdateWaitVm()
		{
			TxtTitle.Value = "烹饪";
			IsSucc.Value = false;
			TxtCookTip.Value = "烹饪中";
			BtnClose.Interactable.Value = false;
			BtnOK.Interactable.Value = false;
		}
		public void UpdateWaitCompose()
		{
			TxtTitle.Value = "合成";
			IsSucc.Value = false;
			TxtCookTip.Value = "合成中";
			BtnClose.Interactable.Value = false;
			BtnOK.Interactable.Value = false;
		}

		public void UpdateSucCompose(ItemStaple item)
        {
			IconRareFood.Value = item.rare_thumb;
			TxtTitle.Value = "恭喜获得";
			IsSucc.Value = true;
			TxtCookTip.Value = "恭喜获得一份"+ item.rare_name;
			BtnClose.Interactable.Value = true;
			BtnOK.Interactable.Value = true;
			// Unlike UpdateSucVm, the compose success path also reinstalls the default handlers.
			ResetBtn();
		}
		public void UpdateSucVm(ItemRareFood item)
		{
			IconRareFood.Value= item.thumb;
			TxtTitle.Value = "恭喜获得";
			IsSucc.Value = true;
			TxtCookTip.Value = "恭喜获得一份" + item.title;
			BtnClose.Interactable.Value = true;
			BtnOK.Interactable.Value = true;
		}

		public void ShowGetOne(ItemRareFood item)
		{
			// With an empty title the method returns before pushing the panel, so nothing is
			// shown.
			if (item.title.IsNullOrEmpty())
            {
				return;
            }
			// The panel is pushed first, and the field updates below then reach its widgets
			// through the bindings.
			BlackBg.Push<UiCookTip>(UILevel.PopUI, null, UILevel.PopUI);
			IconRareFood.Value = item.thumb;
			TxtTitle.Value = "恭喜获得";
			IsSucc.Value = true;
			TxtCookTip.Value = "恭喜获得一份" + item.title + "\n繁荣度到达,平台赠送!";
			BtnClose.Interactable.Value = true;
			BtnOK.Interactable.Value = true;
		}
	}
}
