using Loxodon.Framework.Contexts;
using Loxodon.Framework.Views;
using QFramework.Example;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
	public class VmMyAuthen : VmBase
	{
		public VmString TxtContent = new VmString();
		public VmString TxtName = new VmString();
		public VmString TxtIDNum = new VmString();

		public VmBtn BtnApply = new VmBtn();
		
		public VmMyAuthen()
		{
			BtnApply.DelOnBtn = () =>
			{
				Debug.Log("提交实名认证");
				// The name and ID number are stored where the withdrawal reads them before the call,
				// and the panel is popped right after that call returns.
				MonoSingleton<ModelUser>.Instance.UserRealname = TxtName.Value;
				DataMng.mInfoGetMoney.data.user_weixin_account.name = TxtName.Value;
				DataMng.mInfoGetMoney.data.user_weixin_account.idcard_no = TxtIDNum.Value;
				
				VmCenter.GetVm<VmMyWallet>().Widthdraw(BtnApply);
				
				Navigation.Pop();
			};
		}
		
		public void UpdateVm()
		{
			TxtContent.Value = "为避免机器人作弊，降低全平台的广告收益。请填写真实姓名，并完成一次微信提现。";
		}
	}
}
