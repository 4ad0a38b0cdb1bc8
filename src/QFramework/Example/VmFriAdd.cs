/*
 * Add-friend view-model. Close calls BlackBg.Pop. OK checks the typed ID before sending a request
 * through WebCenter. UpdateVm clears the ID and re-enables OK.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using QFramework;
using UnityEngine.UI;
using Loxodon.Framework.Binding;
using Loxodon.Framework.ViewModels;
using Loxodon.Framework.Observables;
using Loxodon.Framework.Commands;

namespace QFramework.Example
{
    public class VmFriAdd : VmBase
    {
	public VmString TxtTitle = new VmString();
    public VmBtn BtnClose = new VmBtn();
    public VmBtn BtnOk = new VmBtn();
    public VmString TxtTip = new VmString();
    public VmString TxtInputId = new VmString();
	
    public VmFriAdd()
    {
		BtnClose.DelOnBtn = () => 
		{
			BlackBg.Pop();
		};

		// OK starts disabled; the failure branches below and UpdateVm set it back to true.
		BtnOk.Interactable.Value = false;
		BtnOk.DelOnBtn = () => 
		{ 
			if (TxtInputId.Value.IsNullOrEmpty())
			{
				UiCenter.Instance.ShowToast("请输入好友ID");
				BtnOk.Interactable.Value = true;
				return;
			}

			// Only digits are allowed: "12345" passes, while "12a" or "-5" fails. The empty case
			// has already returned above.
			var match = Regex.Match(TxtInputId.Value, @"^\d+$");
			if (!match.Success)
			{
				UiCenter.Instance.ShowToast("ID格式错误，请重新输入");
				BtnOk.Interactable.Value = true;
				return;
			}
										
			Debug.Log("确认绑定" + TxtInputId.Value);
			// BtnOk is handed to the request, and BlackBg.Pop runs only when the request invokes
			// this callback.
			WebCenter.Instance.ReqFriVisitAdd(TxtInputId.Value, BtnOk, () =>
			{
				BlackBg.Pop();
			});
		};
    }

	public void UpdateVm()
	{
		ResetInput();
		BtnOk.Interactable.Value = true;
	}

	public void ResetInput()
	{
		TxtInputId.Value = "";
    }
    }
}
