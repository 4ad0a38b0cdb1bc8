/*
 * View model for the result popup. ShowSelConform asks the user to confirm a chosen staple, and
 * ShowSnackDrawGet announces a draw reward. Both push UiSnackDrawGet behind the black background,
 * fill the icon, title, text and button label, and replace the get button's handler. The label and
 * where the button leads depend on whether the reward is cash. Otherwise they depend on which mode
 * VmSnackDraw's title shows and whether the user has selling unlocked.
 */
using QFramework;
using UnityEngine;

namespace QFramework.Example
{
	public class VmSnackDrawGet : VmBase
	{
		public VmBtn BtnGet = new VmBtn();
		public VmBtn BtnClose = new VmBtn();

		public VmBool ShowBtnClose = new VmBool();
		public VmString Icon = new VmString();
		public VmString TxtGetType = new VmString();
		public VmString TxtBtn = new VmString();
		public VmString TxtTitle = new VmString();
		
		public VmSnackDrawGet()
		{
			BtnClose.DelOnBtn = () =>
			{
				BlackBg.Pop();
			};
		}

		public void ShowSelConform(ItemSnackDraw foodInfo)
		{
			BlackBg.Push<UiSnackDrawGet>(UILevel.PopUI, null, UILevel.PopUI);
			
			Icon.Value = foodInfo.thumb;
			TxtTitle.Value = "确定";
			TxtBtn.Value = "领取";
			TxtGetType.Value = foodInfo.name ?? "";
			// Confirmation mode always shows the close button so the choice can be dismissed.
			ShowBtnClose.Value = true;

			BtnGet.DelOnBtn = () =>
			{
				BlackBg.Pop();
				// Pops the popup first, then sends the chosen item's staple_id to the selection
				// endpoint along with the get button.
				WebCenter.ReqStapleSel(BtnGet, "staple/staple_result_spec",foodInfo.staple_id);
			};
		}

		public void ShowSnackDrawGet(FoodInfo foodInfo)
		{
			BlackBg.Push<UiSnackDrawGet>(UILevel.PopUI, null, UILevel.PopUI);
			
			Icon.Value = foodInfo.thumb;
			TxtTitle.Value = "恭喜获得";
			if (foodInfo.is_paper)
			{
				TxtGetType.Value = $"{foodInfo.paper_money}元现金";
				TxtBtn.Value = "去提现";
			}
			else
			{
				TxtGetType.Value = $"恭喜获得{foodInfo.num}份{foodInfo.name}";
				
				// Detects the mode by comparing VmSnackDraw's title with the text SetDrawSnack
				// writes. Any other title, such as the staple title, gets the other label.
				if (VmCenter.GetVm<VmSnackDraw>().TxtTitle.Value == "抽取小吃")
				{
					TxtBtn.Value = "去售卖";
				}
				else
				{
					TxtBtn.Value = "去合成";
				}
			}
			
			VmCenter.GetVm<VmSnackDraw>().ShowMask.Value = false;

			ShowBtnClose.Value = false;
			// The close button appears only when Prosperity is above 150; at exactly 150 it stays
			// hidden.
			if (DataMng.mUserData.Prosperity > 150)
				ShowBtnClose.Value = true;
			
			if (foodInfo.is_paper)
			{
				// Cash rewards close the popup without the pop effect and open the money view.
				BtnGet.DelOnBtn = () =>
				{
					BtnGet.SetEnable(true);
					BlackBg.PopNoEffect();
					UiCenter.Instance.AsyncMyMoney(null);
				};
			}
			else
			{
				// For non-cash rewards in either mode, users without is_seller go to the
				// unlock-sale dialog. Sellers go to the sell view in snack mode and to the
				// warehouse otherwise.
				if (VmCenter.GetVm<VmSnackDraw>().TxtTitle.Value == "抽取小吃")
				{
					if (!DataMng.Instance.HomeIndex.data.possession.is_seller)
					{
						BtnGet.DelOnBtn = () =>
						{
							BtnGet.SetEnable(true);
							BlackBg.Pop();
							VmCenter.GetVm<VmDlgWatchAdsForUnlockSale>().ShowUi();
						};
					}
					else
					{
						BtnGet.DelOnBtn = () =>
						{
							BtnGet.SetEnable(true);
							BlackBg.Pop();
							UiCenter.Instance.ShowSellView();
						};
					}
				}
				else
				{
					if (!DataMng.Instance.HomeIndex.data.possession.is_seller)
					{
						BtnGet.DelOnBtn = () =>
						{
							BtnGet.SetEnable(true);
							BlackBg.Pop();
							VmCenter.GetVm<VmDlgWatchAdsForUnlockSale>().ShowUi();
						};
					}
					else
					{
						BtnGet.DelOnBtn = () =>
						{
							BtnGet.SetEnable(true);
							BlackBg.Pop();
							UiCenter.Instance.ShowWarehouse(false);
						};
					}
				}
			}
		}
	}
}
