using UnityEngine;

namespace QFramework.Example
{
	/// <summary>
	/// My settings page: the player's account info, social contact, agreements, account
	/// cancellation and logout. BtnLogout's handler is also called directly on a -201 reply and
	/// after the account is cancelled.
	/// </summary>
	public class VmMySetting : VmBase
	{
		public VmString HeadIcon = new VmString();
		public VmString TxtName = new VmString();
		public VmString TxtId = new VmString();
		public VmString TxtMobile = new VmString();
		public VmString TxtVersion = new VmString();
		public VmBtn BtnSocial = new VmBtn();
		public VmBtn BtnService = new VmBtn();
		public VmBtn BtnPrivacy = new VmBtn();
		public VmBtn BtnCancel = new VmBtn();
		public VmBtn BtnLogout = new VmBtn();

		public VmMySetting()
		{
			BtnSocial.DelOnBtn = () =>
			{
				Navigation.Push<UiSocialMes>();
				VmCenter.GetVm<VmSocialMes>().UpdateVm();
				BtnSocial.SetEnable(true);
			};
			// The agreement pages are the ones the consent pop-up opens.
			BtnService.DelOnBtn = () =>
			{
				VmCenter.GetVm<VmUserAgree>().BtnService.DelOnBtn();
				BtnService.SetEnable(true);
			};
			BtnPrivacy.DelOnBtn = () =>
			{
				VmCenter.GetVm<VmUserAgree>().BtnPrivacy.DelOnBtn();
				BtnPrivacy.SetEnable(true);
			};
			// The confirm pops the notice; the request re-enables the button when it returns.
			BtnCancel.DelOnBtn = () =>
			{
				VmCenter.GetVm<VmNotice>().NoticeInit("注销后账号数据将无法恢复，确认注销账号？", "提示", true, () =>
				{
					Singleton<WebCenter>.Instance.AsyncAccountCancel(BtnCancel);
				}, BtnCancel);
			};
			// Logout forgets the token (also the saved one), closes the game's screens and returns to
			// the login procedure.
			BtnLogout.DelOnBtn = () =>
			{
				ItemUserInfo user = MonoSingleton<DataMng>.Instance.mUserInfo;
				user.user_token = "";
				CL.DataBase.Save(user);
				ToolsHttp.UserToken = WebUtil.user_token = "";
				BtnLogout.SetEnable(true);
				UIKit.CloseAllPanel();
				TypeEventSystem.Send(new EventProcedure { Procedure = typeof(PdLogin) });
			};
		}

		public void UpdateVm()
		{
			TxtVersion.Value = $"{MonoSingleton<DataMng>.Instance.mNowVersion}";
			Datauser data = DataMng.mInfoUser.data;
			if (data == null)
			{
				return;
			}
			HeadIcon.Value = data.head_img;
			TxtName.Value = data.user_nickname;
			TxtId.Value = $"ID:{data.invite_code}";
			TxtMobile.Value = data.is_bind_mobile ? data.mobile : "未绑定";
		}
	}
}
