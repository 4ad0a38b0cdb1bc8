/*
 * View model for the draw panel, which switches between drawing snacks and drawing staples. ShowUi
 * pushes the panel behind the shared black background, fetches or reuses cached draw data, then
 * fills the list and sets the titles, tips and button handlers for the current mode. The switch
 * button changes mode by calling the other mode's fetch method. Cached data in DataMng is fetched
 * again only while its NeedUpdate flag is set. SetResultID closes the panel and passes the result
 * to the result-popup and rare-food-tip models.
 */
using System;
using QFramework;
using UnityEngine;

namespace QFramework.Example
{
	public class VmSnackDraw : VmBase
	{
		public VmBtn BtnClose = new VmBtn();
		public VmBtn BtnCompound = new VmBtn();
		public VmList mList = new VmList();
		public VmBool ShowMask = new VmBool(false);
		public VmString BtnTxt = new VmString();
		public VmString TxtTitle = new VmString();
		public VmString TxtTips = new VmString();
		public VmBtn BtnSwitch = new VmBtn();
		public VmBool ShowBtnClose = new VmBool();
		public VmBool ShowSelOne = new VmBool();

		public VmSnackDraw()
		{
			// Closing turns the close button back on before popping the black-background stack.
			BtnClose.DelOnBtn = () =>
			{
				BtnClose.SetEnable(true);
				BlackBg.Pop();
			};
		}

		public void UpdateVm(InfoStapleDraw stapleDraw)
		{
			mList.SetListItem<ItemSnackDraw, VmItemSnackDraw>(stapleDraw.data.list);
		}

		public void UpdateVm(SnackDraw snackDraw)
		{
			mList.SetListItem<ItemSnackDraw, VmItemSnackDraw>(snackDraw.data);
		}

		public void SetResultID(FoodData foodData)
		{
			BlackBg.Pop();
			// VmSnackDrawGet reads this model's TxtTitle to choose its button label and action, so
			// the current mode must still be set when this runs.
			VmCenter.GetVm<VmSnackDrawGet>().ShowSnackDrawGet(foodData.food_info);
			VmCenter.GetVm<VmCookTip>().ShowGetOne(foodData.show_rare_foods);
			VmCenter.GetVm<VmBottomToggles>().ShowBtnMask.Value = false;
		}

		public void ShowUi()
		{
			// Returns without opening anything when the global is_apple_login flag is set.
			if (DataMng.mGlobalParams.data.is_apple_login)
				return;

			BlackBg.Push<UiSnackDraw>(UILevel.PopUI, null, UILevel.PopUI);
			
			GetSnackDrakData();
			// Sets snack mode at once, so the titles and handlers exist before the async fetch
			// finishes; the fetch sets them again afterwards.
			SetDrawSnack();

			// The switch button shows only while show_staple is below Prosperity: for example, 200
			// < 350 shows it. The close button needs rand_num above zero.
			BtnSwitch.active.Value = DataMng.Instance.HomeIndex.data.user_data.show_staple < DataMng.mUserData.Prosperity;
			ShowBtnClose.Value = DataMng.Instance.HomeIndex.data.possession.rand_num > 0;
		}

		public async void GetSnackDrakData()
		{
			if (DataMng.Instance.MySnackDraw.NeedUpdate)
			{
				// The cached object is replaced with whatever reply arrives. NeedUpdate is cleared
				// and MustInit is run only when the reply code is 1.
				DataMng.Instance.MySnackDraw = await WebUtil.ReqPost<SnackDraw>("shop/foods_lottery_v2", "");

				if (DataMng.Instance.MySnackDraw.code == 1)
				{
					DataMng.Instance.MySnackDraw.NeedUpdate = false;
					DataMng.Instance.MySnackDraw.MustInit();
				}
			}

			BtnSwitch.SetEnable(true);
			ShowUiSelOne(false);
			UpdateVm(DataMng.Instance.MySnackDraw);
			SetDrawSnack();
		}

		public async void GetStaple()
		{
			if (DataMng.Instance.mInfoDrawStaple.NeedUpdate)
			{
				DataMng.Instance.mInfoDrawStaple = await WebUtil.ReqPost<InfoStapleDraw>("staple/staple_lottery_v2", "");

				if (DataMng.Instance.mInfoDrawStaple.code == 1)
				{
					DataMng.Instance.mInfoDrawStaple.NeedUpdate = false;
					DataMng.Instance.mInfoDrawStaple.data.MustInit();
				}
			}

			BtnSwitch.SetEnable(true);
			// Staple mode hides the draw button and shows the single-selection view when the reply
			// sets is_spec_result.
			ShowUiSelOne(DataMng.Instance.mInfoDrawStaple.data.is_spec_result);
			UpdateVm(DataMng.Instance.mInfoDrawStaple);
			SetDrawStaple();
		}

		private void ShowUiSelOne(bool show)
		{
			// The draw button and the selection view are never shown together: each is the
			// opposite of the other.
			BtnCompound.active.Value = !show;
			ShowSelOne.Value = show;
		}

		/// <summary>
		/// 设置为抽取小吃
		/// </summary>
		private void SetDrawSnack()
		{
			TxtTitle.Value = "抽取小吃";
			TxtTips.Value = "繁荣度每达到100，可抽取一次小吃\n全五星摊位获得小吃数量+1";
			BtnTxt.Value = "去抽原料";
			
			BtnSwitch.DelOnBtn = () =>
			{
				GetStaple();
			};

			BtnCompound.DelOnBtn = () =>
			{
				Debug.Log("抽奖");
				
				WebCenter.ReqSnackDraw(BtnCompound);
			};
		}
		
		/// <summary>
		/// 设置为抽取原料
		/// </summary>
		private void SetDrawStaple()
		{
			TxtTitle.Value = "抽取原料";
			TxtTips.Value = "繁荣度每达到100，可抽取一次原料\n全五星摊位或烹饪佛跳墙可增加奖励数量";
			BtnTxt.Value = "去抽小吃";

			BtnSwitch.DelOnBtn = () =>
			{
				GetSnackDrakData();
			};

			BtnCompound.DelOnBtn = () =>
			{
				Debug.Log("抽奖");
			    
				WebCenter.ReqStapleDraw(BtnCompound, "staple/staple_result", 0);
			};
		}
	}
}
