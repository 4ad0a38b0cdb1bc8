using System.Collections.Generic;

namespace QFramework.Example
{
	/// <summary>
	/// Personal centre: the player's card and balance, and the ways on to wallet, earnings,
	/// level rewards, inviter, master, invites, help and settings.
	/// </summary>
	public class VmMyView : VmBase
	{
		public VmString HeadIcon = new VmString();
		public VmString TxtName = new VmString();
		public VmString TxtId = new VmString();
		public VmString TxtLevel = new VmString();
		public VmString TxtMyCash = new VmString();
		public VmBool IsShowWallet = new VmBool(true);
		public VmBool IsShowBtnBind = new VmBool(false);
		public VmBtn BtnWallet = new VmBtn();
		public VmBtn BtnEarnings = new VmBtn();
		public VmBtn BtnLevel = new VmBtn();
		public VmBtn BtnInviter = new VmBtn();
		public VmBtn BtnBind = new VmBtn();
		public VmBtn BtnInviteCode = new VmBtn();
		public VmBtn BtnInviteFriend = new VmBtn();
		public VmBtn BtnHelp = new VmBtn();
		public VmBtn BtnSetting = new VmBtn();

		public VmMyView()
		{
			BtnWallet.DelOnBtn = () =>
			{
				Singleton<UiCenter>.Instance.AsyncMyMoney(BtnWallet);
			};
			BtnEarnings.DelOnBtn = () =>
			{
				Singleton<UiCenter>.Instance.ShowMyEarnings();
				BtnEarnings.SetEnable(true);
			};
			BtnLevel.DelOnBtn = () =>
			{
				Singleton<UiCenter>.Instance.ShowMyLevel();
				BtnLevel.SetEnable(true);
			};
			BtnInviter.DelOnBtn = () =>
			{
				Singleton<UiCenter>.Instance.ShowMyInviter();
				BtnInviter.SetEnable(true);
			};
			BtnBind.DelOnBtn = () =>
			{
				Singleton<UiCenter>.Instance.ShowBindUser();
				BtnBind.SetEnable(true);
			};
			BtnInviteCode.DelOnBtn = () =>
			{
				Singleton<UiCenter>.Instance.ShowMyInviteCode();
				BtnInviteCode.SetEnable(true);
			};
			BtnInviteFriend.DelOnBtn = () =>
			{
				Singleton<UiCenter>.Instance.ShowInviteFriend(BtnInviteFriend);
			};
			BtnHelp.DelOnBtn = () =>
			{
				ShowHelpCenter();
			};
			// Settings show the user info this page has loaded.
			BtnSetting.DelOnBtn = () =>
			{
				Singleton<UiCenter>.Instance.ShowMySetting();
				BtnSetting.SetEnable(true);
			};
		}

		public void UpdateVm(InfoUser info)
		{
			MonoSingleton<ModelUser>.Instance.UpdateUserInfo(info);
			HeadIcon.Value = info.data.head_img;
			TxtName.Value = info.data.user_nickname;
			TxtId.Value = $"ID:{info.data.invite_code}";
			TxtLevel.Value = $"Lv.{info.data.user_level}";
			TxtMyCash.Value = $"¥ {info.data.user_money}";
			IsShowWallet.Value = info.data.is_show_wallet;
			// is_bind_lastid is true while the player can still bind an inviter.
			IsShowBtnBind.Value = info.data.is_bind_lastid;
		}

		/// <summary>
		/// Opens the help centre and loads its articles: the hot list, the categories by id and
		/// the address head of the article pages.
		/// </summary>
		async void ShowHelpCenter()
		{
			Navigation.Push<UiMyHelpCenter>();
			HelpCenterInfo info = await Singleton<WebUtil>.Instance.RequestPost<HelpCenterInfo>(WebUtil.HelpMenu, "");
			BtnHelp.SetEnable(true);
			if (info.success)
			{
				DataMng data = MonoSingleton<DataMng>.Instance;
				data.mHotHelpList = info.data.hot_list;
				data.WebUrlHead = info.data.back_url;
				data.OtnerHelpDataDic = new Dictionary<int, OtherHelpListData>();
				foreach (OtherHelpListData category in info.data.list)
				{
					data.OtnerHelpDataDic[category.category_id] = category;
				}
				VmCenter.GetVm<VmMyHelpCenter>().UpdateVm();
			}
		}
	}
}
