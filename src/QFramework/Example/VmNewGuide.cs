/*
 * The view model for the tutorial panel. Each ShowStep method opens or updates UiNewGuide by
 * setting the observable fields the panel binds to, and assigns step-specific click handlers. The
 * Show and Hide methods also write the tutorial progress counter DataMng.mUserData.StepCurNovice,
 * using values from 2 to 7, with int.MaxValue meaning the tutorial is finished or skipped. The
 * rent button's handler is replaced in several steps, so what it does depends on the last Show
 * call.
 */
using UnityEngine;
using DG.Tweening;

namespace QFramework.Example
{
public class VmNewGuide : VmBase
{
    public VmString TxtTips = new VmString();
	public VmBtn BtnRent = new VmBtn();
	public VmBtn BtnStart = new VmBtn();
    public VmBtn BtnJump = new VmBtn();
	public VmBool SetStep01 = new VmBool(false);
	public VmBool SetStep02 = new VmBool(false);
	public VmBool SetStep05 = new VmBool(false);
	public VmBool SetStep06 = new VmBool(false);
	public VmBool ShowRent = new VmBool(false);
	public VmBool ShowStart = new VmBool(false);
	/// <summary>
	/// The hand starts out visible; all other flags start out false.
	/// </summary>
	public VmBool ShowHand = new VmBool(true);
	public VmVec3 PosHand = new VmVec3();
	public VmBool GoBg = new VmBool(true);
	public VmBtn BtnAddCoin = new VmBtn();
	public VmNewGuide()
	{
        // Skipping sets the progress to int.MaxValue, saves, hides the panel and turns off the
        // bottom toggles' mask.
        BtnJump.DelOnBtn = () =>
        {
            DataMng.mUserData.StepCurNovice = int.MaxValue;
			MonoSingleton<DataMng>.Instance.SaveUser();
            UIKit.HidePanel<UiNewGuide>();
            VmCenter.GetVm<VmBottomToggles>().ShowBtnMask.Value = false;
        };
		// Start saves the user without changing the progress and makes the hand visible again.
		BtnStart.DelOnBtn = () =>
		{

			MonoSingleton<DataMng>.Instance.SaveUser();
			UIKit.HidePanel<UiNewGuide>();
			ShowHand.Value = true;
		};
		// Clearing the press flag first and then running the main panel's consume handler makes
		// this button act in place of the consume button it covers.
		BtnAddCoin.DelOnBtn = () =>
		{
			VmCenter.GetVm<VmNewGameMain>().IsPressConsume.Value = false;
			VmCenter.GetVm<VmNewGameMain>().BtnConsume.DelOnBtn();
		};
	}
	public void ShowStep01()
	{
		UIKit.OpenPanel<UiNewGuide>(UILevel.PopUI, null, null, null);
		TxtTips.Value = "终于等到你，先来开启一个包子铺吧。";
		// Setting this flag to true runs the panel's Step01 setter, which places the rent button
		// and hand at the first shop.
		SetStep01.Value = true;
		ShowRent.Value = true;
		BtnRent.DelOnBtn = () =>
		{
			// Uses >=, so coins exactly equal to the rent are enough: with 500 coins and a rent of
			// 500, the hire request is sent.
			if (DataMng.mUserData.Coin >= MonoSingleton<ShopMng>.Instance.mShops[0].mData.rent)
			{
				WebCenter.ReqBoothHire(MonoSingleton<ShopMng>.Instance.mShops[0].mData);
			}
			else
			{
				Singleton<UiCenter>.Instance.ShowToast("金币不足");
			}
		};
	}
	public void HideStep01()
	{
		DataMng.mUserData.StepCurNovice = 2;
		MonoSingleton<DataMng>.Instance.SaveUser();
		UIKit.HidePanel<UiNewGuide>();
	}
	public void ShowStep02()
    {
        UIKit.OpenPanel<UiNewGuide>(UILevel.PopUI, null, null, null);
        TxtTips.Value = "点击顾客快速获得金币。";
        ShowRent.Value = false;
        GoBg.Value = false;
        // In this step the rent button only hides the panel.
        BtnRent.DelOnBtn = () =>
        {
            UIKit.HidePanel<UiNewGuide>();
        };
    }
	public void HideStep02()
	{
		DataMng.mUserData.StepCurNovice = 3;
		MonoSingleton<DataMng>.Instance.SaveUser();
		UIKit.HidePanel<UiNewGuide>();
	}
	public void ShowStep03()
	{
		// The progress becomes 4 and is saved before the panel opens for the second shop.
		DataMng.mUserData.StepCurNovice = 4;

        MonoSingleton<DataMng>.Instance.SaveUser();
		UIKit.OpenPanel<UiNewGuide>(UILevel.PopUI, null, null, null);
		TxtTips.Value = "再来开一家糖葫芦店铺吧。";
		ShowRent.Value = true;
		SetStep02.Value = true;
		GoBg.Value = true;
		BtnRent.DelOnBtn = () =>
		{
			if (DataMng.mUserData.Coin >= MonoSingleton<ShopMng>.Instance.mShops[1].mData.rent)
			{
				WebCenter.ReqBoothHire(MonoSingleton<ShopMng>.Instance.mShops[1].mData);
			}
			else
			{
				Singleton<UiCenter>.Instance.ShowToast("金币不足");
			}
		};
	}
	public void HideStep03()
	{
		MonoSingleton<DataMng>.Instance.SaveUser();
		UIKit.HidePanel<UiNewGuide>();
	}
	public void ShowStep04()
	{
		// Progress 5 is saved; the start button replaces the rent button, and the booth tip is
		// shown on the main panel.
		DataMng.mUserData.StepCurNovice = 5;
		MonoSingleton<DataMng>.Instance.SaveUser();
		ShowRent.Value = false;
		ShowStart.Value = true;
        VmCenter.GetVm<VmNewGameMain>().FlyBoothTips.Value = true;
	}
	public void ShowStep05()
	{
		ShowStart.Value = false;
		TxtTips.Value = "用金币提升繁荣度，每提升100就能获得一种小吃！";
		UIKit.OpenPanel<UiNewGuide>(UILevel.PopUI, null, null, null);
		// This triggers the panel's Step05 setter, which puts the coin button and the hand over
		// the main panel's consume button.
		SetStep05.Value = true;
    }
	public void HideStep05()
    {
        VmCenter.GetVm<VmBottomToggles>().ShowBtnMask.Value = false;
        DataMng.mUserData.StepCurNovice = 6;
		MonoSingleton<DataMng>.Instance.SaveUser();
		UIKit.HidePanel<UiNewGuide>();
		// After the panel hides, an NPC request is made.
		WebCenter.ReqIndexGetNPC();
	}
	public void ShowStep06()
	{
		SetStep06.Value = true;
		// This method writes progress 7 without calling SaveUser.
		DataMng.mUserData.StepCurNovice = 7;
		ShowStart.Value = false;
		UIKit.OpenPanel<UiNewGuide>(UILevel.PopUI, null, null, null);
		SetStep05.Value = true;
        VmCenter.GetVm<VmBottomToggles>().ShowBtnMask.Value = true;
	}
	public void HideStep06()
	{
		// Finishing the tutorial stores int.MaxValue, the same value the skip button writes.
		DataMng.mUserData.StepCurNovice = int.MaxValue;
		MonoSingleton<DataMng>.Instance.SaveUser();
		UIKit.HidePanel<UiNewGuide>();
		VmCenter.GetVm<VmBottomToggles>().ShowBtnMask.Value = false;
	}
	public void ShowOpenSale()
	{
	}
}
}
