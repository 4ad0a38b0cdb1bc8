namespace QFramework.Example
{
	/// <summary>
	/// The courier's three boxes. The first is opened for free (UiCenter.GetEMSData, a local roll
	/// without diamonds); an ad (WebCenter.ReqMoreEMS) lets one more be opened; Get claims the
	/// reward from the server (UiCenter.GetForRewardData role 0), which also sends the courier on.
	/// </summary>
	public class VmEMSView : VmBase
	{
		public VmBtn BtnClose = new VmBtn();
		public VmBtn BtnOne = new VmBtn();
		public VmBtn BtnTwo = new VmBtn();
		public VmBtn BtnThree = new VmBtn();
		public VmBool ShowBtnOne = new VmBool(true);
		public VmBool ShowBtnTwo = new VmBool(true);
		public VmBool ShowBtnThree = new VmBool(true);
		public VmBool ShowRewardImgOne = new VmBool(false);
		public VmBool ShowRewardImgTwo = new VmBool(false);
		public VmBool ShowRewardImgThree = new VmBool(false);
		public VmString IconOne = new VmString();
		public VmString IconTwo = new VmString();
		public VmString IconThree = new VmString();
		public VmString TxtOne = new VmString();
		public VmString TxtTwo = new VmString();
		public VmString TxtThree = new VmString();
		/// <summary>
		/// True after the ad: one more box may be opened.
		/// </summary>
		public VmBool IsCanMoreClick = new VmBool(false);
		public VmBool ShowBtnGet = new VmBool(false);
		public VmBool ShowBtnWatch = new VmBool(false);
		public VmBool ShowBar = new VmBool(false);
		/// <summary>
		/// Fill of the bar that offers the ad.
		/// </summary>
		public VmFloat MyTimer = new VmFloat(0f);
		public VmBtn BtnWatch = new VmBtn();
		public VmBtn BtnGet = new VmBtn();

		/// <summary>
		/// Boxes opened so far.
		/// </summary>
		private int mOpened;

		public VmEMSView()
		{
			BtnOne.DelOnBtn = () => OpenBox(1, BtnOne);
			BtnTwo.DelOnBtn = () => OpenBox(2, BtnTwo);
			BtnThree.DelOnBtn = () => OpenBox(3, BtnThree);
			BtnWatch.DelOnBtn = () =>
			{
				AdsMgr.Instance.ShowAdsForReward(1, (id) => { WebCenter.ReqMoreEMS(BtnWatch, id); }, BtnWatch);
			};
			BtnGet.DelOnBtn = () =>
			{
				UiCenter.Instance.GetForRewardData(0, "", BtnGet);
			};
			// Leaving without claiming sends the courier on.
			BtnClose.DelOnBtn = () =>
			{
				BlackBg.Pop();
				TypeEventSystem.Send<EventEndKuaiDi>();
				BtnClose.SetEnable();
			};
		}

		private void OpenBox(int index, VmBtn btn)
		{
			if (mOpened == 0 || IsCanMoreClick.Value)
			{
				UiCenter.Instance.GetEMSData(index, btn, mOpened == 0);
			}
			else
			{
				UiCenter.Instance.ShowToast("观看视频可再开一个宝箱");
				btn.SetEnable();
			}
		}

		/// <summary>
		/// Fresh boxes each time the courier is tapped.
		/// </summary>
		public void ShowEMSView()
		{
			mOpened = 0;
			ShowBtnOne.Value = true;
			ShowBtnTwo.Value = true;
			ShowBtnThree.Value = true;
			ShowRewardImgOne.Value = false;
			ShowRewardImgTwo.Value = false;
			ShowRewardImgThree.Value = false;
			IsCanMoreClick.Value = false;
			ShowBtnGet.Value = false;
			ShowBtnWatch.Value = false;
			ShowBar.Value = false;
			MyTimer.Value = 0;
		}

		/// <summary>
		/// Shows what box index held. After the first box the ad offer and Get appear; the box
		/// opened after the ad ends the offer.
		/// </summary>
		public void UpdateVm(EMS ems, int index)
		{
			string icon = GetIcon(ems.data.award.type);
			string txt = GetName(ems.data.award.type) + "+" + (ems.data.award.type == "coin" ? DataMng.Instance.CoinRate(ems.data.award.num).ToString() : ems.data.award.num.ToString());
			switch (index)
			{
				case 1:
					IconOne.Value = icon;
					TxtOne.Value = txt;
					break;
				case 2:
					IconTwo.Value = icon;
					TxtTwo.Value = txt;
					break;
				case 3:
					IconThree.Value = icon;
					TxtThree.Value = txt;
					break;
			}
			mOpened++;
			if (mOpened == 1)
			{
				ShowBtnGet.Value = true;
				ShowBtnWatch.Value = true;
				ShowBar.Value = true;
				MyTimer.Value = 1f;
			}
			else
			{
				IsCanMoreClick.Value = false;
			}
		}

		public static string GetIcon(string type)
		{
			switch (type)
			{
				case "diamond":
					return "zuanshi_da";
				case "prosperity":
					return "fanrongdu_da";
				default:
					return "jinbi_da";
			}
		}

		public static string GetName(string type)
		{
			switch (type)
			{
				case "diamond":
					return "钻石";
				case "prosperity":
					return "繁荣度";
				default:
					return "金币";
			}
		}
	}
}
