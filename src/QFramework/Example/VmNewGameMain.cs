/*
 * Holds the bindable values behind the main game screen and assigns every button's click handler
 * in the constructor. ShowGameMain opens the panel and seeds the text, timers and get-coin state.
 * ShowProsperity and ShowOnEnter then decide which entries are visible, based on the opened-booth
 * count, prosperity and the Apple-login flag. The mDel methods refresh the wheel angle, the
 * double-time scale pulse, the get-coin countdown and the gift cooldown. Handlers share game state
 * through DataMng and the global Time.timeScale, and IsPressConsume acts as a latch between a
 * consume press and its release.
 */
using System;
using UnityEngine;
using QFramework;
using DataV3;
using DataV4;
using View;
using Random = UnityEngine.Random;
using UnityEngine.UI;
using UnityEngine.Networking;
using UnityEngine.Rendering;
using UnityEngine.Events;
using CL;
using DG.Tweening;
using Newtonsoft.Json;

namespace QFramework.Example
{
	// Generate Id:2cfb9215-d8bf-4489-89d7-5c5a38653f83
	public partial class VmNewGameMain : VmBase
	{
/// <summary>
/// Unix time of the last gift cooldown reset; mDelGiftCd compares the seconds since this against
/// gift_space_time, and because it starts at 0 the first check passes as soon as the current time
/// exceeds gift_space_time.
/// </summary>
public long waitCdTime;
/// <summary>
/// Set when the speed-up button is pressed while AddSpeedPerIn100 is negative, so the
/// cancel-and-request path runs once; cleared by the next press with a non-negative value.
/// </summary>
private bool HasTipsOnAddSpeed = false; //在倍速状态下说一次倍速过快
		/// <summary>
		/// Apple login forces the activity entry hidden whatever show is.
		/// </summary>
		public void SetShowActivite(bool show)
		{
            if (DataMng.mGlobalParams.data.is_apple_login)
            {
                IsShowActivite.Value = false;
                return;
            }

            IsShowActivite.Value = show;
		}

		/// <summary>
		/// Unix end time of the get-coin countdown, copied from TimeStartGetCoin by
		/// ShowBtnGetCoin() and formatted into TxtGetCoin.
		/// </summary>
		public long TimeGetCoin;
		


		public VmString HeadIcon= new VmString();
		public VmString TxtCoin= new VmString();
		public VmString TxtSpeed= new VmString(); 
		public VmString TxtJewel= new VmString(); 
		public VmString TxtDoubleTime= new VmString();
		public VmString TxtProsperity = new VmString();
		public VmString TxtUpProsperity = new VmString();
		public VmString TxtPublicityNum = new VmString();
		
		public VmFloat PrgProsperity=new VmFloat();
		
		public VmBtnOpenCollider BtnRank = new VmBtnOpenCollider();
		public VmBtnOpenCollider BtnLuckyWheel = new VmBtnOpenCollider();
		public VmBtnOpenCollider BtnPrograssRule = new VmBtnOpenCollider();
		public VmBtnOpenCollider BtnAddProsperous = new VmBtnOpenCollider();
		public VmAdjustBtn BtnConsume = new VmAdjustBtn();
        public VmAdjustBtn BtnConsumeCancel = new VmAdjustBtn();
        /// <summary>
        /// Latch set by PlayAddProperouSound and cleared by BtnConsumeCancel; while it is true,
        /// BtnConsume clicks do nothing.
        /// </summary>
        public VmBool IsPressConsume = new VmBool(false);

		public VmBtnOpenCollider BtnPublicity = new VmBtnOpenCollider();
		public VmBtnOpenCollider BtnDouble = new VmBtnOpenCollider();
		public VmBtnOpenCollider BtnSell = new VmBtnOpenCollider();
		public VmBtnOpenCollider BtnWerehouse = new VmBtnOpenCollider();
		public VmAdjustBtn BtnAddSpeedOn = new VmAdjustBtn();
		public VmAdjustBtn BtnAddSpeedCancel = new VmAdjustBtn();
		public VmBtnOpenCollider BtnDiamondDetail = new VmBtnOpenCollider();
		
		public VmString ImgActivite = new VmString();
		public VmBtnOpenCollider BtnLimitActivitie= new VmBtnOpenCollider();
		public VmBool IsShowActivite = new VmBool(false);
		public VmBool IsShowGift = new VmBool(false);
		public VmAdjustBtn BtnGift = new VmAdjustBtn();
		public VmFloat MyGiftCdTime = new VmFloat();
		
		/// <summary>
		/// A negative value sends BtnAddSpeedOn down the power-request path instead of changing the
		/// time scale.
		/// </summary>
		public VmFloat AddSpeedPerIn100=new VmFloat(); //提速多少百分比
		public VmVec3 AddSpeedArrowAngle = new VmVec3(0, 0 ,90);

		public VmBool OnBtnEnter = new VmBool();
		public VmBool OnBtnCancel = new VmBool();
		public VmBool DigitalAnimation = new VmBool();
		public VmBool PlayPubility = new VmBool(false);
		public VmBool PlayGetCoin = new VmBool(false);
		/// <summary>
		/// Wheel icon rotation; mDelUpdataTips lowers z by 15 degrees per call while the wheel has
		/// not been rolled.
		/// </summary>
		public VmVec3 WheelVec3 = new VmVec3();
		public VmBool OnJumpCoin = new VmBool(false);
		public VmBool GoShowOnVerify = new VmBool();
		public VmBool GoShowOnGreenHand = new VmBool(false);
		public VmBool GoShowNormal = new VmBool(false);
		public VmString TxtCountRent = new VmString();
		public VmBool ShowRedPoint = new VmBool();
		public VmFloat MyTimer=new VmFloat();
		public VmFloat MyTimerGetCoin=new VmFloat();
		public VmAdjustBtn BtnGetCoin = new VmAdjustBtn();
		public VmAdjustBtn BtnGetCoinTime = new VmAdjustBtn();
		public VmBool ShowBtnGetCoinTime = new VmBool();
		public VmFloat MyTimerDoubleTime=new VmFloat();
		public VmAdjustBtn BtnGetCoinNo = new VmAdjustBtn();
		public VmBool ShowGetCoinNo = new VmBool();
        public VmBool ShowGetCoin = new VmBool();
		public VmString TxtGetCoin = new VmString();
		public VmInt GetCoinType = new VmInt(0);
		public VmBool GoBtnRank= new VmBool();
		public VmBool GoBtnLuckyWheel= new VmBool();
		public VmBool GoBtnGetCoin= new VmBool();
		public VmBool GoAddSpeed= new VmBool();
		public VmBool GoBtnPublicity= new VmBool();
		public VmBool GoBtnDouble= new VmBool();
		public VmBool GoTargetBooth= new VmBool();
		public VmBool FlyBtn = new VmBool();
		public VmBool FlyBoothTips = new VmBool();
		public VmBool EffectProsperous = new VmBool();
		/// <summary>
		/// Starts true and is set false whenever a consume press fails for lack of coins.
		/// </summary>
		public VmBool BtnChange = new VmBool(true);

		public VmBtnOpenCollider BtnSignin = new VmBtnOpenCollider();
		public VmBool IsShowSignin = new VmBool();
		public VmBool IsTodaySignin = new VmBool();
		
		public VmBool IsTodaySignSucc = new VmBool();
		public VmBool PlayAnimBtnSign= new VmBool(false);


		public VmBool GoHand = new VmBool(false);

        /// <summary>
        /// Handlers that call SetEnable(true) re-enable their button right after opening their
        /// view, so the entry stays tappable.
        /// </summary>
        public VmNewGameMain()
        {
            // The gift page and the limited-event page both put the login token in the query string.
            BtnGift.DelOnBtn = () =>
                               {
                                   Debug.Log("神秘礼品");
                                   // Hides the gift entry before the web page is pushed;
                                   // mDelGiftCd decides when it comes back.
                                   IsShowGift.Value = false;
                               	//设置嵌入页面
                               	Navigation.Push<UiWebPage>(UILevel.PopUI, new UiWebPageData() { urlOrHtml = 0, title = "神秘礼品", strUrl = WebUtil.domain + "index/activity/gift?token=" + WebUtil.user_token });
                               };

			BtnRank.DelOnBtn = () =>
			                   {
				                   BtnRank.SetEnable(true);
				                   UiCenter.Ins.ShowRank();
			                   };

			// A reward is granted only inside the rewarded-ad callback; the next allowed time
			// becomes now plus coin_space_time. For example, with now 1000 and coin_space_time
			// 300, TimeStartGetCoin becomes 1300, and ShowBtnGetCoin() then sees 1300 > now and
			// switches to countdown mode.
			BtnGetCoin.DelOnBtn = () =>
			                      {
				                      if (DataMng.mUserData.NumGetCoin > 0)
				                      {
					                      AdsMgr.Ins.ShowAdsForReward(24, (id) =>
					                                                      {
						                                                      UiCenter.Ins.ReqGetCoin(BtnGetCoin,id);
						                                                      VmCenter.GetVm<VmGetCoinTip>().ShowGetCoinTip(DataMng.Ins.HomeIndex.data.coin_data.add_coin);
						                                                      // Decremented only after the ad callback runs, so a
						                                                      // press that does not reach the callback leaves the
						                                                      // daily count unchanged.
						                                                      DataMng.mUserData.NumGetCoin--;

						                                                      DataMng.mUserData.TimeStartGetCoin = CLMath.GetUnixTime() +
							                                                      DataMng.Ins.HomeIndex.data.coin_data.coin_space_time;
						                                                      ShowBtnGetCoin();
					                                                      }, BtnGetCoin, null);
				                      }
				                      else
				                      {
					                      // Re-enabled so the toast can be shown again on the next
					                      // tap.
					                      BtnGetCoin.SetEnable(true);
					                      UiCenter.Ins.ShowToast("次数已达到上限，明天再试。");
				                      }
			                      };

			BtnGetCoinNo.DelOnBtn = () => { Debug.Log("明日再来"); };

			BtnGetCoinTime.DelOnBtn = () => { Debug.Log("领金币倒计时"); };

			BtnLuckyWheel.DelOnBtn = () =>
			                         {
				                         Debug.Log("BtnLuckyWheel");
				                         VmCenter.GetVm<VmLuckyWheelView>().ShowUi(UILevel.PopUI);
				                         BtnLuckyWheel.SetEnable(true);
			                         };

			BtnPrograssRule.DelOnBtn = () =>
			                           {
				                           Debug.Log("BtnPrograssRule");
				                           VmCenter.GetVm<VmProsperousRule>().ShowProsperousRule();
				                           // Unlike the other entries, this one restores
				                           // Interactable directly instead of calling SetEnable.
				                           BtnPrograssRule.Interactable.Value = true;
			                           };

			BtnAddProsperous.DelOnBtn = () =>
			                            {
				                            Debug.Log("BtnAddProsperous");
				                            UiCenter.Ins.ShowProsperousAdd();
				                            BtnAddProsperous.SetEnable(true);
			                            };

            // Click sounds for this button come from PlayAddProperouSound, which also sets the
            // press latch.
            BtnConsume.isPlaySound = false;
			BtnConsume.DelOnBtn = () =>
			                      {
				                      // Ignores repeat presses until BtnConsumeCancel clears the
				                      // latch.
				                      if (IsPressConsume.Value) return;
				                      
				                      VmCenter.GetVm<VmNewGameMain>().GoHand.Value = false;
				                      Debug.Log("BtnConsume");
				                      BtnConsume.SetEnable(true);

				                      // With Apple login only the coin check and a +1 prosperity
				                      // step run; the novice steps, upgrade threshold and unlock
				                      // dialogs are skipped.
				                      if (DataMng.mGlobalParams.data.is_apple_login)
				                      {
                                          if (DataMng.mUserData.Coin < DataMng.Ins.CostAddProsperity)
                                      	{
                                      		BtnChange.Value = false;
                                      		UiCenter.Ins.ShowToast("金币不足！");
                                      		PlayAddProperouSound(false);
                                      		return;
                                      	}

                                          Debug.Log("sssssssss " + DataMng.Ins.CostAddProsperity + "--" + DataMng.mUserData.Coin);
                                      	DataMng.Ins.AddCoin(-DataMng.Ins.CostAddProsperity);
                                      	Debug.Log("sssssssss " + DataMng.Ins.CostAddProsperity+"--" + DataMng.mUserData.Coin);
                                      	DataMng.Ins.AddProsperity(1);
                                      	VmCenter.GetVm<VmNewGameMain>().EffectProsperous.Value = true;
                                      	PlayAddProperouSound(true, AudioManager.AudioType.BoothLevelUp);

                                      	return;
				                      }

				                      // Novice steps 5 and 7 expect this button, so the matching
				                      // guide step is hidden on press.
				                      if (5 == DataMng.mUserData.StepCurNovice)
				                      {
					                      VmCenter.GetVm<VmNewGuide>().HideStep05();
				                      }

				                      if (7 == DataMng.mUserData.StepCurNovice)
				                      {
					                      VmCenter.GetVm<VmNewGuide>().HideStep06();
				                      }

				                      //当繁荣度已满时，触发摊位升级界面
				                      if (DataMng.mUserData.Prosperity / 100 >
				                          DataMng.Ins.HomeIndex.data.possession.rand_num)
				                      {
                                          // Prosperity / 100 is integer division. For example,
                                          // prosperity 350 with rand_num 2 gives 3 > 2, so the
                                          // upgrade view opens and no coins are spent.
                                          UiCenter.Ins.ShowSnackDrak();

				                      	AudioManager.Ins.PlaySound(AudioManager.AudioType.BooothStartUp, 1, false);
				                      	return;
				                      }

				                      //当繁荣度不满足阈值时，判断金币是否足够
				                      //若不足，弹出底部提示框
				                      //若足，正常增加繁荣度并扣除相应金币
				                      if (DataMng.mUserData.Coin < DataMng.Ins.CostAddProsperity)
				                      {
					                      // Marks the failed press; the false argument below plays
					                      // only the click sound.
					                      BtnChange.Value = false;
					                      UiCenter.Ins.ShowToast("金币不足！");
					                      PlayAddProperouSound(false);

					                      return;
				                      }

				                      //金币足够
				                      DataMng.Ins.AddCoin(-DataMng.Ins.CostAddProsperity);

				                      // One prosperity point is added after CostAddProsperity
				                      // coins are deducted.
				                      DataMng.Ins.AddProsperity(1);
				                      VmCenter.GetVm<VmNewGameMain>().EffectProsperous.Value = true;

				                      PlayAddProperouSound(true, AudioManager.AudioType.BoothLevelUp);

				                      // Checked again after the increment so the press that
				                      // crosses the threshold opens the upgrade view at once. For
				                      // example, with rand_num 2, going from 299 to 300 gives 300
				                      // / 100 = 3 > 2.
				                      if (DataMng.mUserData.Prosperity / 100 > DataMng.Ins.HomeIndex.data.possession.rand_num)
                                      {
                                          UiCenter.Ins.ShowSnackDrak();

				                      	AudioManager.Ins.PlaySound(AudioManager.AudioType.BooothStartUp, 1, false);
				                      	return;
				                      }

				                      // Above 100, a player who is not yet a seller gets the
				                      // ad-unlock dialog when prosperity % 100 % 5 is 0, and the
				                      // tips dialog otherwise. For example, 205 gives 5 % 5 = 0,
				                      // so the ad dialog opens; 207 gives the tips dialog.
				                      if (DataMng.mUserData.Prosperity > 100)
				                      {
					                      if (!DataMng.Ins.HomeIndex.data.possession.is_seller && DataMng.mUserData.Prosperity % 100 %5 == 0) //广告解锁
					                      {
						                      VmCenter.GetVm<VmDlgWatchAdsForUnlockSale>().ShowUi(); 
						                      return;
					                      }

					                      VmCenter.GetVm<VmDlgTipsOnProspectAdd>().Show();
				                      }
			                      }; 
			
			BtnConsumeCancel.isPlaySound = false;
			BtnConsumeCancel.DelOnBtn = () =>
			                          {
				                          // Releasing the press clears the latch so the next
				                          // BtnConsume press is handled.
				                          IsPressConsume.Value = false;
			                          };

			BtnPublicity.DelOnBtn = () =>
			                        {
				                        Debug.Log("BtnPublicity");
				                        // Calls UnderUi.Ins.SetGo(true) before the publicity view
				                        // opens with the button passed in.
				                        UnderUi.Ins.SetGo(true);
				                        BtnPublicity.SetEnable(true);
				                        VmCenter.GetVm<VmPublicityView>().ShowPublicityView(BtnPublicity);
			                        };

			BtnDouble.DelOnBtn = () =>
			                     {
				                     Debug.Log("BtnDouble");
				                     // The button is handed to the double-coin view; unlike its
				                     // neighbours, it is not re-enabled here.
				                     VmCenter.GetVm<VmDoubleGet>().ShowCoinMult(BtnDouble);
			                     };

			/// <summary>
			/// 客户端被限制 提速
			/// </summary>
			BtnAddSpeedOn.isPlaySound = false;
			// A negative percentage first cancels any speed-up, then checks a rate window. If now
			// is past TimeFrequencyAddSpeed + up_speend_time, a new window starts with the ad
			// count reset and saved; otherwise, reaching up_speend_num shows a toast and stops.
			// For example, with a window start of 1000 and up_speend_time 600, a press at 1700
			// exceeds 1600 and starts a new window.
			BtnAddSpeedOn.DelOnBtn = () =>
			                         {
                                        if (AddSpeedPerIn100.Value < 0)
			                        	{
                                            if (!HasTipsOnAddSpeed)
                                            {
                                                BtnAddSpeedCancel.DelOnBtn.Invoke();
                                                HasTipsOnAddSpeed = true;
                                                
				                         		long time = CLMath.GetUnixTime();
				                         
				                         		if (time > DataMng.mUserData.TimeFrequencyAddSpeed + DataMng.Ins.HomeIndex.data.userpower.up_speend_time)
				                         		{
				                         			DataMng.mUserData.TimeFrequencyAddSpeed = time;
				                         			DataMng.mUserData.CountCurAdsAddSpeed = 0;
				                         			DataMng.SaveData();
				                         		}
				                         		else
				                         		{
				                         			if (DataMng.mUserData.CountCurAdsAddSpeed >= DataMng.Ins.HomeIndex.data.userpower.up_speend_num)
				                         			{
				                         				UiCenter.Ins.ShowToast("摊位老板太累了，歇一会再来吧！");
				                         				// HasTipsOnAddSpeed is already true here, so later
				                         				// presses skip this branch until a press with a
				                         				// non-negative percentage clears it.
				                         				return;
				                         			}
				                         		}
				                         
				                         		WebCenter.ReqIndexGetPowerWatch();
                                            }
			                        	}
			                        	else
			                        	{
                                            HasTipsOnAddSpeed = false;
				                        	// Toggled rather than set, so bound views see a change
				                        	// on every press.
				                        	OnBtnEnter.Value = !OnBtnEnter.Value;

					                        // The start sound plays only when leaving normal
					                        // speed, so pressing again while sped up does not
					                        // replay it.
					                        if(Time.timeScale == 1)
                                            {
					                        	AudioManager.Ins.PlaySound(AudioManager.AudioType.SpeedUpStart);
					                        }
                                            // Speed comes from the global power_speed_multiple,
                                            // and each press adds reduce_power_need_sec to user
                                            // power.
                                            Time.timeScale = DataMng.mGlobalParams.data.power_speed_multiple;
                                            DataMng.ins.AddUserPower(DataMng.ins.DataItemUserPower.reduce_power_need_sec);
			                         	}
			                         };

			BtnAddSpeedCancel.DelOnBtn = () =>
			                            {
				                            // The stop and end sounds play only when the scale is
				                            // exactly 3; the scale is reset to 1 in every case.
				                            if (Time.timeScale == 3)
				                            {
					                            AudioManager.Ins.StopSound(AudioManager.AudioType.SpeedUpStart);
                                                AudioManager.Ins.PlaySound(AudioManager.AudioType.SpeedUpEnd);
                                            }
                                            // Toggled so a bound view reacts even when the value
                                            // was already true.
                                            OnBtnCancel.Value = !OnBtnCancel.Value;                                        
                                            Time.timeScale = 1;
			                            };


			BtnDiamondDetail.DelOnBtn = () =>
			                            {
                                            Debug.Log("钻石日志");
                                            UiCenter.Ins.ShowDiamondDetail();
                                            BtnDiamondDetail.SetEnable(true);
			                            };

			BtnLimitActivitie.DelOnBtn = () =>
			                             {
				                             Debug.Log("限时活动");
				                             BtnLimitActivitie.SetEnable(true);
                                             // The title falls back to the default text when
                                             // activity_title is null or empty.
                                             Navigation.Push<UiWebPage>(UILevel.PopUI, new UiWebPageData()
				                                                      {
					                                                      urlOrHtml = 0,
					                                                      title = String.IsNullOrEmpty(DataMng.Ins.HomeIndex.data.user_data.activity_title)?"限时活动":DataMng.Ins.HomeIndex.data.user_data.activity_title,
					                                                      strUrl = WebUtil.domain + "index/activity/index?token=" + WebUtil.user_token
				                                                      });
			                             };
			
			BtnSignin.DelOnBtn = () =>
			                     {
				                     Debug.Log("签到");
				                     UiCenter.Ins.ShowSingin();
			                     };

			BtnSell.DelOnBtn = () =>
			                   {
				                   BtnSell.SetEnable(true);
				                   UiCenter.Ins.ShowSellView();
			                   };

			BtnWerehouse.DelOnBtn = () =>
			                        {
				                        BtnWerehouse.SetEnable(true);
				                        UiCenter.Ins.ShowWarehouse(true);
			                        };
        }
        

		/// <summary>
		/// Opens the panel before seeding values. The double-time and gift timers always start at
		/// 1, while the wheel timer starts only when the wheel has not been rolled. The red point
		/// shows only when the local value stored under the user ID + "IsShowRedPoint" key equals
		/// 1.
		/// </summary>
		public void ShowGameMain()
		{
			UIKit.OpenPanel<UiNewGameMain>();

			TxtSpeed.Value = DataMng.mUserData.Prosperity.ToString();
            ImgActivite.Value = DataMng.Ins.HomeIndex.data.user_data.activity_img;
            UiCenter.Ins.ShowOffline();
			
			MyTimerDoubleTime.Value = 1.0f;
			MyGiftCdTime.Value = 1.0f;
			
			ShowRedPoint.Value = DataMng.Ins.GetLocalVal(DataMng.UserID + "IsShowRedPoint") == 1;

			if(DataMng.Ins.HomeWheelIsRoll == 0)
			{
				MyTimer.Value = 1.0f;
			}

            //看广告
			GetCoinType.Value = 1;
            ShowBtnGetCoin();
            //新手引导状态
            if (DataMng.mUserData.IsNewGuide)
            {
                // During the novice guide, type 0 hides all three get-coin views after the normal
                // state is computed.
                ShowBtnGetCoin(0);
            }
		}

		/// <summary>
		/// Chooses the get-coin mode from saved data: no remaining count gives type 3, a start time
		/// still in the future gives the countdown (type 2) with the button disabled, and anything
		/// else gives the claimable button (type 1).
		/// </summary>
		private void ShowBtnGetCoin()
		{
			//次数到上线
			if (DataMng.mUserData.NumGetCoin <= 0)
			{
				ShowBtnGetCoin(3);
				return;
			}

			//倒计时中
			if (DataMng.mUserData.TimeStartGetCoin > CLMath.GetUnixTime())
			{
				ShowBtnGetCoin(2);
				
				BtnGetCoin.SetEnable(false);
				MyTimerGetCoin.Value = 1.0f;
				TimeGetCoin = DataMng.mUserData.TimeStartGetCoin;
				TxtGetCoin.Value = CLMath.GetSpanTimeByEnd(TimeGetCoin);
					
			}
			else
			{
				ShowBtnGetCoin(1);
				BtnGetCoin.SetEnable(true);
			}
		}

		//1 领取 2 倒计时 3 明日领取
		private void ShowBtnGetCoin(int type)
		{
			// Any type other than 1–3 (0 is used by callers) hides all three views and turns the
			// play flag off.
			ShowGetCoin.Value = 1 == type;
			ShowBtnGetCoinTime.Value = 2 == type;
			ShowGetCoinNo.Value = 3 == type;

            // Mirrors the claimable state into DataMng so other code can read it.
            DataMng.ins.IsPlayGetCoin = 1 == type;
            PlayGetCoin.Value = 1 == type;
		}

		/// <summary>
		/// While HomeWheelIsRoll is 0, each call turns the wheel 15 degrees further; otherwise the
		/// angle resets and MyTimer is set to 0.
		/// </summary>
		public void mDelUpdataTips()
		{
			 if(DataMng.Ins.HomeWheelIsRoll == 0)
			 {
			 	var value = WheelVec3.Value;
			 	value.z -= 15f;
			 	WheelVec3.Value = value;
			 }
			 else
			 {
			 	WheelVec3.Value = Vector3.zero;
			 	MyTimer.Value = 0f;
			 }
		}

		/// <summary>
		/// SetUpdate(true) makes these tweens ignore Time.timeScale, so speed-up does not speed up
		/// the pulse.
		/// </summary>
		public void mDelUpdataDoubleTimeTips()
		{
			//这里要根据距离时间进行缩放
			if (DataMng.ins.TimeDouble - CLMath.GetUnixTime() < 60)
			{
				// With under 60 seconds of double time left, the icon grows to 1.6 and then
				// settles at 1.4; otherwise it scales to 1.5. For example, TimeDouble 1050 at now
				// 1000 leaves 50 seconds and takes this branch.
				UIKit.GetPanel<UiNewGameMain>().Vec3Doubel.transform.DOScale(1.6f, 1f).OnComplete
				(
					() =>
					{
						UIKit.GetPanel<UiNewGameMain>().Vec3Doubel.transform.DOScale(1.4f, 1f).SetUpdate(true);
					}
				).SetUpdate(true);
			}
			else
			{
				UIKit.GetPanel<UiNewGameMain>().Vec3Doubel.transform.DOScale(1.5f, 1f).SetUpdate(true);
			}
		}

		public void mDelUpdataGetCoinTips()
		{
			// Disabled first; ShowBtnGetCoin() re-enables it only when the countdown has ended and
			// claims remain.
			BtnGetCoin.SetEnable(false);
			ShowBtnGetCoin(); 
		}

		/// <summary>
		/// The gift stays hidden while is_limit_gift is 0 or the novice step is 5 or below.
		/// </summary>
		public void mDelGiftCd()
		{
			//未开启or步骤在五以下
			if (0 == DataMng.Ins.HomeIndex.data.user_data.is_limit_gift || DataMng.mUserData.StepCurNovice <= 5)
			{
				IsShowGift.Value = false;
				return;
			}
			 
			// Resets once more than gift_space_time seconds have passed. For example, with
			// gift_space_time 600 and waitCdTime 1000, a call at 1601 resets the timer and calls
			// ResetGift.
			if (CLMath.GetUnixTime() - waitCdTime > DataMng.Ins.HomeIndex.data.user_data.gift_space_time)
			{
				waitCdTime = CLMath.GetUnixTime();
				 UIKit.GetPanel<UiNewGameMain>().ResetGift();
			}
		}
		
		/// <summary>
		/// Counts booths whose status is true; fewer than 6 shows the green-hand view with an
		/// opened/6 counter, and 6 or more shows the normal view.
		/// </summary>
		public void ShowProsperity()
		{
            int opened = 0;
            for (int i = 0; i < DataMng.ins.mUserInfo.boothList.Count; i++)
            {
                if (DataMng.ins.mUserInfo.boothList[i].status == true)
                {
                    opened++;
                }
            }

            GoShowOnGreenHand.Value = opened < 6;
            GoShowNormal.Value = opened >= 6; 

            TxtCountRent.Value = string.Format("开启所有摊位<color=#FF0000FF>{0}/6</color>", opened);
			if (GoShowNormal.Value)
            {
	            if (DataMng.mUserData.StepCurNovice == 1)
	            {
		            // int.MaxValue marks the novice flow as finished, so no step comparisons match
		            // afterwards.
		            DataMng.mUserData.StepCurNovice = int.MaxValue;
					DataMng.SaveData();
	            }
                
                // With Apple login, step 5 is finished by force here, the guide panel is hidden
                // and the bottom bar mask is removed.
                if (DataMng.mUserData.StepCurNovice == 5 && DataMng.mGlobalParams.data.is_apple_login)
                {
                    //强制更改步骤完成新手
                    DataMng.mUserData.StepCurNovice = int.MaxValue;
                    DataMng.Ins.SaveUser();
                    //强制关闭引导
                    UIKit.HidePanel<UiNewGuide>();
                    //打开底栏
                    VmCenter.GetVm<VmBottomToggles>().ShowBtnMask.Value = false;
                }
            }

            // Below step 5 the green-hand view is hidden even when fewer than 6 booths are open.
            if (DataMng.mUserData.StepCurNovice < 5)
            {
                GoShowOnGreenHand.Value = false;
            }
		}

		/// <summary>
		/// With Apple login, rank, wheel, sign-in and get-coin are hidden, and the gameplay buttons
		/// are shown.
		/// </summary>
		public void ShowOnEnter()
		{
			if (DataMng.mGlobalParams.data.is_apple_login)
			{
				GoBtnRank.Value = false;
				GoBtnLuckyWheel.Value =false;
				IsShowSignin.Value = false;
				ShowBtnGetCoin(0);
				GoAddSpeed.Value = true;
				GoBtnPublicity.Value = true;
				GoBtnDouble.Value = true;
				GoTargetBooth.Value = true;
				return;
			}
			
			if (GoShowNormal.Value)
			{
				// The flags set here are overwritten below by the same prosperity test; only the
				// unconditional block decides the result.
				var isShow = DataMng.mUserData.Prosperity >= 100;
				GoBtnRank.Value = isShow;
				GoBtnLuckyWheel.Value = isShow;
				GoAddSpeed.Value = isShow;
				GoBtnPublicity.Value = isShow;
				GoBtnDouble.Value = isShow;
				GoTargetBooth.Value = isShow;
				IsShowSignin.Value = isShow;
			}
			
			// Prosperity of at least 100 unlocks the feature buttons and shows the real get-coin
			// state. For example, at 99 every button is hidden and get-coin gets type 0.
			DataMng.ShowOpenEffect = DataMng.mUserData.Prosperity >= 100;
            var isShowQp = DataMng.ShowOpenEffect;
            GoBtnRank.Value = isShowQp;
            GoBtnLuckyWheel.Value = isShowQp;
            if (isShowQp)
            {
            	ShowBtnGetCoin();
            }
            else
            {
            	ShowBtnGetCoin(0);
            }
			GoAddSpeed.Value = isShowQp;
			GoBtnPublicity.Value = isShowQp;
			GoBtnDouble.Value = isShowQp;
			GoTargetBooth.Value = isShowQp;
			IsShowSignin.Value = isShowQp;
			
			// The server flag can only hide sign-in here, never force it on.
			if(!DataMng.Ins.HomeIndex.data.user_data.is_show_signin)
			{
				IsShowSignin.Value = DataMng.Ins.HomeIndex.data.user_data.is_show_signin;
			}
		}
		
		public void ShowAfterNewGuide()
		{
		}

		/// <summary>
		/// Sounds play only while the latch is clear, and the latch is then set. A successful press
		/// plays the click plus the given type; a failed press plays only the click.
		/// </summary>
		public void PlayAddProperouSound(bool enough = true, AudioManager.AudioType type = AudioManager.AudioType.BoothLevelUp)
		{
			if (enough)
			{
				if (!IsPressConsume.Value)
				{
					AudioManager.Ins.PlaySound(AudioManager.AudioType.BtnClick, 1, false);

					IsPressConsume.Value = true;
					AudioManager.Ins.PlaySound(type, 1, false);
				}

			}
			else if(!IsPressConsume.Value)
			{
				AudioManager.Ins.PlaySound(AudioManager.AudioType.BtnClick, 1, false);
				IsPressConsume.Value = true;
			}
			
		}
    }
}
