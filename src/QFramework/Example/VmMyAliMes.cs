/*
 * Backs the payout account form. InitVm copies the stored account fields and the edit flag into
 * the bound values. The save handler checks all three fields and writes them back to
 * DataMng.mInfoGetMoney before popping the page.
 */
using Loxodon.Framework.Contexts;
using Loxodon.Framework.Views;
using QFramework.Example;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
	public class VmMyAliMes : VmBase
	{
		public VmBtn BtnSave = new VmBtn();
		public VmString TxtName = new VmString();
		public VmString TxtAccount = new VmString();
		public VmString TxtIDNum = new VmString();
		public VmBool IsInteract = new VmBool(true);
		public VmBool IsCanSave = new VmBool(true);

		public VmMyAliMes()
		{
			BtnSave.DelOnBtn = () =>
			{
				Debug.Log("保存支付宝信息");
				// If any field is null or empty, the save stops with a toast, and Interactable is
				// set back to true so the button can be pressed again.
				if (TxtName.Value.IsNullOrEmpty() || TxtAccount.Value.IsNullOrEmpty() || TxtIDNum.Value.IsNullOrEmpty())
				{
					Singleton<UiCenter>.Instance.ShowToast("请填写支付宝信息");
					BtnSave.Interactable.Value = true;
					return;
				}
				DataMng.mInfoGetMoney.data.user_alipay_accout.alipay_realname = TxtName.Value;
				DataMng.mInfoGetMoney.data.user_alipay_accout.alipay_account = TxtAccount.Value;
				DataMng.mInfoGetMoney.data.user_alipay_accout.idcard_no = TxtIDNum.Value;
				Singleton<UiCenter>.Instance.ShowToast("保存成功");
				BtnSave.Interactable.Value = true;
				Navigation.Pop();
			};
		}

		public void InitVm()
		{
			// A non-empty real name already held by ModelUser takes precedence over the name saved
			// with the payout account.
			TxtName.Value = MonoSingleton<ModelUser>.Instance.UserRealname.IsNotNullAndEmpty()? MonoSingleton<ModelUser>.Instance.UserRealname:DataMng.mInfoGetMoney.data.user_alipay_accout.alipay_realname;
			TxtAccount.Value = DataMng.mInfoGetMoney.data.user_alipay_accout.alipay_account;
			TxtIDNum.Value = DataMng.mInfoGetMoney.data.user_alipay_accout.idcard_no;
			IsInteract.Value = DataMng.mInfoGetMoney.data.user_alipay_accout.is_edit;
			IsCanSave.Value = DataMng.mInfoGetMoney.data.user_alipay_accout.is_edit;
		}
	}
}
