/*
 * Holds state and handlers for the friend coin gift dialog. UpdateVm prepares it for each use by
 * clearing input, enabling OK and loading the coin balance and tip text; mEndEdit looks up the
 * entered friend ID when editing ends; and OK checks ID and amount before sending the gift
 * request. Each rejected input shows a toast and re-enables OK.
 */
using UnityEngine;
using UnityEngine.UI;
using Loxodon.Framework.Commands;
using Loxodon.Framework.Binding;
using DG.Tweening;
using System.Text.RegularExpressions;
using Proyecto26;
using System;

namespace QFramework.Example
{
	public class VmFriCoinGive : VmBase
	{
		public VmString TxtTitle = new VmString();
		public VmBtn BtnClose = new VmBtn();
		public VmBtn BtnOK = new VmBtn();
		public VmString TxtInputId = new VmString();
		public VmString TxtInputNum = new VmString();
		public VmString HeadUrl = new VmString();
		public VmString UserName = new VmString();
		public VmBool IsShowInfo = new VmBool();
		public VmString TxtCoinNum = new VmString();
		public VmString TxtTip = new VmString();

		public Action<string> mEndEdit;
		/// <summary>
		/// The last ID sent for lookup, which lets mEndEdit skip a repeat query for the same ID.
		/// </summary>
		string queriedId = "";
		Regex idCheck = new Regex(@"^\d+$");

		public VmFriCoinGive(){
			BtnClose.DelOnBtn = () => {
				BlackBg.Pop();
			};
			
			BtnOK.Interactable.Value = false;
			BtnOK.DelOnBtn = () => {
				Regex intCheck = new Regex(@"^\d+$");

				// The ID must be present and digits only, e.g. "12345" passes while "12a45" or
				// "-1" fails.
				if(StringExtention.IsNullOrEmpty(TxtInputId.Value))
				{
					UiCenter.Instance.ShowToast("请输入好友ID");
					BtnOK.Interactable.Value = true;
					return;
				}
				if(!intCheck.Match(TxtInputId.Value).Success)
				{
					UiCenter.Instance.ShowToast("ID格式错误，请重新输入");
					BtnOK.Interactable.Value = true;
					return;
				}
				Debug.Log("转赠ID："+ TxtInputId.Value);

				// Digits, with decimals allowed here; whole numbers are enforced by the
				// decimal-point check below.
				Regex amountCheck = new Regex(@"^[\d]+(\.\d+)?$");

				if(StringExtention.IsNullOrEmpty(TxtInputNum.Value))
				{
					UiCenter.Instance.ShowToast("请输入转赠数量");
					BtnOK.Interactable.Value = true;
					return;
				}
				if(!amountCheck.Match(TxtInputNum.Value).Success)
				{
					UiCenter.Instance.ShowToast("数量格式错误，请重新输入");
					BtnOK.Interactable.Value = true;
					return;
				}
				// The logged minimum is give_limit raised by give_rate percent, e.g. limit 100 and
				// rate 5 give 105; here it is only written to the log.
				Debug.Log($"转赠数量：{TxtInputNum.Value} 最低限制：{DataMng.mFriIndex.data.give_limit*(DataMng.mFriIndex.data.give_rate/100f+1f)}");
				// "12.5" passes the amount pattern and is rejected here, while "12" goes on to the
				// request.
				if(TxtInputNum.Value.Contains("."))
				{
					UiCenter.Instance.ShowToast("转增的数量需要为整数");
					BtnOK.Interactable.Value = true;
					return;
				}
				WebCenter.Instance.ReqFriCoinGive(TxtInputId.Value, TxtInputNum.Value, BtnOK);
			};
			mEndEdit = (value) => {
				if(StringExtention.IsNullOrEmpty(value))
					return;
				// Re-entering the last looked-up ID only shows the existing info again, with no
				// new query, once that lookup found a user.
				if(value == queriedId && !StringExtention.IsNullOrEmpty(UserName.Value)) {
					IsShowInfo.Value = true;
					return;
				}
				if(!idCheck.Match(TxtInputId.Value).Success)
				{
					UiCenter.Instance.ShowToast("ID格式错误，请重新输入");
					BtnOK.Interactable.Value = true;
					return;
				}
				HeadUrl.Value = "";
				UserName.Value = "";
				// Clears the previous user's details before the new lookup so they aren't shown
				// against the new ID.
				IsShowInfo.Value = false;
				queriedId = value;
				Debug.Log("Input ID: " + value);
				WebCenter.Instance.ReqFriVisitQuery(value, 1);
			};
		}

		public void UpdateVm()
		{
			ResetInput();
			BtnOK.Interactable.Value = true;
			// f3 keeps three decimals, e.g. a balance of 12.5 reads 12.500.
			TxtCoinNum.Value = "拥有友谊金币：" + DataMng.Instance.FriCoin.ToString("f3");
			TxtTip.Value = DataMng.mFriIndex.data.give_desc;
		}

		/// <summary>
		/// Hiding the info without clearing queriedId means re-entering the same ID shows the old
		/// details again with no new query.
		/// </summary>
		public void ResetInput(){
			TxtInputId.Value = "";
			TxtInputNum.Value = "";
			IsShowInfo.Value = false;
		}
	}
}
