/*
 * Supplies the data and button actions for one confirm dialog used both to delete a friend and to
 * accept an add from the visit log. One of the two Update methods must run first: it fills the
 * shown profile, enables OK and stores in btnCall the request that OK sends after the dialog is
 * popped.
 */
using UnityEngine;
using UnityEngine.UI;
using Loxodon.Framework.Commands;
using Loxodon.Framework.Binding;
using DG.Tweening;

namespace QFramework.Example
{
	public class VmFriAddDelete : VmBase
	{
		public VmString TxtTitle = new VmString();
		public VmString HeadIcon = new VmString();
		public VmString TxtUserName = new VmString();
		public VmString TxtUserId = new VmString();
		public VmBtn BtnClose = new VmBtn();
		public VmBtn BtnOK = new VmBtn();

		public VmFriAddDelete(){
			BtnClose.DelOnBtn = () => {
				BlackBg.Pop();
			};
			
			// Stays disabled until UpdateDeleteVm or UpdateAddVm sets btnCall and enables it.
			BtnOK.Interactable.Value = false;
			BtnOK.DelOnBtn = () => {
				BlackBg.Pop();
				btnCall?.Invoke();
			};
		}

		/// <summary>
		/// Replaced on each Update call, so the latest call decides what OK does.
		/// </summary>
		CallBack btnCall;
		public void UpdateDeleteVm(ItemFriVisit item)
		{
			TxtTitle.Value = "删除好友";
			HeadIcon.Value = item.head_img;
			TxtUserName.Value = item.user_nickname;
			TxtUserId.Value = "ID:" + item.invite_code;
			BtnOK.Interactable.Value = true;
			btnCall = () =>{
				WebCenter.Instance.ReqFriVisitDelete(item.friend_id, BtnOK);
			};
		}

		public void UpdateAddVm(ItemFriVisitLog item)
		{
			TxtTitle.Value = "添加好友";
			HeadIcon.Value = item.head_img;
			TxtUserName.Value = item.user_nickname;
			TxtUserId.Value = "ID:" + item.invite_code;
			BtnOK.Interactable.Value = true;
			
			CallBack call = () => {
				var ui = UIKit.GetPanel<UiFriVisitLog>();
				var index = VmCenter.GetVm<VmFriVisitLog>().type.Value;
				// type holds a 1-based tab number, so type 2 picks slot 1; that tab's scroll is
				// destroyed and a new copy is made from its prefab.
				GameObject.DestroyImmediate(ui.tempScrolls[index - 1]);
				ui.tempScrolls[index - 1] = GameObject.Instantiate(
					ui.ScrollPrefabs[index - 1],
					Vector3.zero, Quaternion.identity, ui.RootTran
				);
				ui.tempScrolls[index - 1].SetActive(true);
				var trans = ui.tempScrolls[index - 1].GetComponent<RectTransform>();
				trans.localScale = Vector3.one;
				trans.localEulerAngles = Vector3.zero;
				// Insets the new scroll 35 units above its bottom anchor and 188 below its top
				// anchor, with no side inset.
				trans.offsetMin = new Vector2(0, 35);
				trans.offsetMax = new Vector2(0, -188);
			};

			 btnCall = () =>{
				WebCenter.Instance.ReqFriVisitAdd(item.invite_code, BtnOK, call);
			};
		}

	}

}
