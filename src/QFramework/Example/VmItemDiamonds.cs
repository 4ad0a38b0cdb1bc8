/*
 * Holds the observable state of one diamond task row and decides what the row shows and what its
 * buttons do. SetItem copies an ItemDiamond into the bound values and, by task_type, picks which
 * buttons, bar, progress text, tip and reward parts are visible and enabled. The constructor
 * installs the button click handlers, which read the stored itemDiamond, so SetItem has to run
 * before any click is handled or the handlers throw a NullReferenceException. A value that a
 * task_type case leaves unset keeps whatever an earlier SetItem gave it.
 */
using Loxodon.Framework.ViewModels;
using QFramework.Example;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
	public class VmItemDiamonds : VmBase
	{
		public VmString Icon = new VmString();
		public VmString Name = new VmString();
		public VmString RewardDiamondNum = new VmString();
		public VmFloat Bar = new VmFloat();
		public VmString TxtProgress = new VmString();
		
		public VmBtn BtnGo = new VmBtn();
		public VmBtn BtnWatch = new VmBtn();
		public VmBtn BtnInvet = new VmBtn();
		public VmBtn BtnGet = new VmBtn();
		public VmBool ShowBtnGo = new VmBool();
		public VmBool ShowBtnWatch = new VmBool();
		public VmBool ShowBtnInvet = new VmBool();
		public VmBool ShowBtnGet = new VmBool();
		public VmBool ShowTxtProgress = new VmBool();
		public VmBool ShowBar = new VmBool();
		//已领取按钮
		public VmBool ShowBtnIsReceive = new VmBool();

		//奖励图标显示隐藏
		public VmBool ShowIconReward = new VmBool();
		//奖励数字显示隐藏
		public VmBool ShowTxtReward = new VmBool();

		//任务说明
		public VmString TxtTip = new VmString();
		public VmBool ShowTxtTip = new VmBool();

		//存储大数据对象
		public ItemDiamond itemDiamond;
		
		public VmItemDiamonds()
		{
			// The Go handler compares task_type against each known type in turn and opens the
			// matching external page, dialog or mini program; a type with no branch does nothing
			// here.
			BtnGo.DelOnBtn = () =>
			{
				if (itemDiamond.task_type == "play_game")
				{
					MonoSingleton<BridgeAndroid>.Instance.OpenGameCenter(DataMng.UserID, 0);
					Debug.Log("多游：" + DataMng.UserID);
				}

				if (itemDiamond.task_type == "group_game")
				{
					VmCenter.GetVm<VmDlgGameTry>().ShowUi();
				} 
				
				if (itemDiamond.task_type == "task_yuwan")
				{
					MonoSingleton<BridgeAndroid>.Instance.OpenYuWan(DataMng.UserID);
					Debug.Log("鱼玩：" + DataMng.UserID);
				}

				if (itemDiamond.task_type == "activity_task")
				{
					// Activity tasks open with the activity URL taken from the global params data.
					MonoSingleton<BridgeAndroid>.Instance.OpenDyActivity(DataMng.UserID,0,DataMng.mGlobalParams.data.DyActivityUrl);
					Debug.Log("鱼玩：" + DataMng.UserID);
				}
				
				if (itemDiamond.task_type == "task_jxw")
				{
					MonoSingleton<BridgeAndroid>.Instance.OpenTooMee(DataMng.UserID);
				}

				if (itemDiamond.task_type == "in_lottery")
				{
					VmCenter.GetVm<VmLuckyWheelJewel>().ShowUi();
				}

				if (itemDiamond.task_type == "takeout_foods")
				{
					// The mini program opens only when the diamond data carries applet data that
					// passes IsNotNull; otherwise the click reaches only the SetEnable call below.
					if (DataMng.mDiamond.data.applet_data.IsNotNull())
					{
						MonoSingleton<BridgeAndroid>.Instance.OpenMiniProgram(DataMng.mDiamond.data.applet_data.applet_id, DataMng.mDiamond.data.applet_data.applet_page);
					}
				}
				
				// Runs after every Go click, whichever branch matched, including none.
				BtnGo.SetEnable();
			};
			
			BtnWatch.DelOnBtn = () => {
				Debug.Log("看视频");
				// The reward request is sent only from the ad callback, using the id that the
				// callback hands back together with the task id; BtnWatch is passed to both calls.
				AdsMgr.Instance.ShowAdsForReward(itemDiamond.ads_id, (id) =>
				{
					WebCenter.ReqDiamondGetWatch(BtnWatch,itemDiamond.id, id);
				},BtnWatch);
			};
			
			BtnInvet.DelOnBtn = () => {
				UiCenter.Instance.ShowInviteFriend(BtnInvet);
				Debug.Log("邀请好友");
			};

			BtnGet.DelOnBtn = () => {
				Debug.Log("领取");
				// Claiming sends the task id, together with the Get button, to the diamond reward
				// request.
				WebCenter.ReqDiamondGet(BtnGet, itemDiamond.id);
			};
		}
		
		public override void SetItem(ItemBase val)
		{
			base.SetItem(val);
			
			// The as cast yields null for any item that is not an ItemDiamond, and the next line
			// then throws.
			itemDiamond = val as ItemDiamond;
			Icon.Value = itemDiamond.thumb;
			Name.Value = itemDiamond.title;
			// The fill ratio is computed as a float: 3 finished of 5 gives 0.6, while a
			// complete_num of 0 gives infinity, or NaN when finish_num is also 0.
			Bar.Value = (float)itemDiamond.finish_num/(float)itemDiamond.complete_num;
			TxtProgress.Value = $"{itemDiamond.finish_num}/{itemDiamond.complete_num}";
			// These three are defaults for every case; activity_task and in_lottery hide the
			// reward parts again, and cases with a non-empty description turn the tip on.
			ShowIconReward.Value = true;
			ShowTxtReward.Value = true;
			ShowTxtTip.Value = false;
			
			switch (itemDiamond.task_type)
			{
				//去多游任务
				case "play_game":
					// Go and Get swap on reward_total here and in the task_yuwan, task_jxw and
					// takeout_foods cases: at 0 only Go shows and the number is blank, and at 20
					// only Get shows with "20".
					ShowBtnGo.Value = itemDiamond.reward_total == 0;
					ShowBtnWatch.Value = false;
					ShowBtnInvet.Value = false;
					ShowBtnGet.Value = itemDiamond.reward_total>0;
					BtnGo.Interactable.Value = true;
					ShowTxtProgress.Value = false;
					ShowBar.Value = false;
					ShowBtnIsReceive.Value = false;
					if (itemDiamond.reward_total == 0)
					{
						RewardDiamondNum.Value = "";
					}
					else
					{
						RewardDiamondNum.Value = $"{itemDiamond.reward_total}";
					}
					break;
				//去鱼玩任务
				case "task_yuwan":
					ShowBtnGo.Value = itemDiamond.reward_total == 0;
					ShowBtnWatch.Value = false;
					ShowBtnInvet.Value = false;
					ShowBtnGet.Value = itemDiamond.reward_total>0;
					BtnGo.Interactable.Value = true;
					ShowTxtProgress.Value = false;
					ShowBar.Value = false;
					ShowBtnIsReceive.Value = false;
					if (itemDiamond.reward_total == 0)
					{
						RewardDiamondNum.Value = "";
					}
					else
					{
						RewardDiamondNum.Value = $"{itemDiamond.reward_total}";
					}
					break;
				//去鲸鲜玩任务
				case "task_jxw":
					ShowBtnGo.Value = itemDiamond.reward_total == 0;
					ShowBtnWatch.Value = false;
					ShowBtnInvet.Value = false;
					ShowBtnGet.Value = itemDiamond.reward_total>0;
					BtnGo.Interactable.Value = true;
					ShowTxtProgress.Value = false;
					ShowBar.Value = false;
					ShowBtnIsReceive.Value = false;
					if (itemDiamond.reward_total == 0)
					{
						RewardDiamondNum.Value = "";
					}
					else
					{
						RewardDiamondNum.Value = $"{itemDiamond.reward_total}";
					}
					break;
				//玩转推荐
				case "group_game":
					// The tip text is replaced only when the description is not empty; otherwise
					// the tip stays hidden and keeps its previous text.
					if (itemDiamond.description != "")
					{
						ShowTxtTip.Value = true;
						TxtTip.Value = itemDiamond.description;
					}
					ShowBtnGo.Value = true;
					ShowBtnWatch.Value = false;
					ShowBtnInvet.Value = false;
					ShowBtnGet.Value = false;
					ShowTxtProgress.Value = false;
					BtnInvet.Interactable.Value = false;
					ShowBar.Value = false;
					RewardDiamondNum.Value = "";
					break;
				//投资基金
				case "invest":
					if (itemDiamond.description != "")
					{
						ShowTxtTip.Value = true;
						TxtTip.Value = itemDiamond.description;
					}
					ShowBtnGo.Value = false;
					ShowBtnWatch.Value = false;
					ShowBtnInvet.Value = true;
					ShowBtnGet.Value = false;
					ShowTxtProgress.Value = false;
					BtnInvet.Interactable.Value = true;
					ShowBar.Value = false;
					// Invest and the bar-based cases show reward, while the Go-style cases show
					// reward_total.
					RewardDiamondNum.Value = $"{itemDiamond.reward}";
					break;
				//看视频任务
				case "watch_video":
					ShowBtnGo.Value = false;
					ShowBar.Value = true;
					// Watch and Get split on progress: with 2 of 5 done only Watch shows, and with
					// 5 of 5 only Get shows.
					ShowBtnWatch.Value = itemDiamond.finish_num<itemDiamond.complete_num;
					ShowBtnInvet.Value = false;
					ShowBtnGet.Value = itemDiamond.finish_num>=itemDiamond.complete_num;
					ShowTxtProgress.Value = true;
					BtnWatch.Interactable.Value = itemDiamond.finish_num<itemDiamond.complete_num;
					RewardDiamondNum.Value = $"{itemDiamond.reward}";
					ShowBtnIsReceive.Value = itemDiamond.is_receive == 1;
					// Get is enabled only when progress is complete and is_receive is 0; with 5 of
					// 5 and is_receive 1 it is disabled and the received button shows instead.
					BtnGet.Interactable.Value = itemDiamond.finish_num<itemDiamond.complete_num || itemDiamond.is_receive != 0 ? false : true;
					break;
				// 活动任务
				case "activity_task":
					RewardDiamondNum.Value = "";
					ShowBtnGo.Value = true;
					ShowBar.Value = false;
					ShowBtnWatch.Value = false;
					ShowBtnInvet.Value = false;
					ShowBtnGet.Value = false;
					ShowTxtProgress.Value = false;
					// Activity tasks hide both reward parts and offer only Go.
					ShowIconReward.Value = false;
					ShowTxtReward.Value = false;
					break;
				case "in_lottery":
					if (itemDiamond.description != "")
					{
						ShowTxtTip.Value = true;
						TxtTip.Value = itemDiamond.description;
					}
					ShowIconReward.Value = false;
					RewardDiamondNum.Value = "";
					ShowTxtReward.Value = false;
					ShowBtnGo.Value = true;
					ShowBtnWatch.Value = false;
					ShowBtnInvet.Value = false;
					ShowBtnGet.Value = false;
					ShowTxtProgress.Value = false;
					BtnInvet.Interactable.Value = false;
					ShowBar.Value = false;
					break;
				case "takeout_foods":
					ShowBtnGo.Value = itemDiamond.reward_total == 0;
					ShowBtnWatch.Value = false;
					ShowBtnInvet.Value = false;
					ShowBtnGet.Value = itemDiamond.reward_total>0;
					BtnGo.Interactable.Value = true;
					ShowTxtProgress.Value = false;
					ShowBar.Value = false;
					ShowBtnIsReceive.Value = false;
					if (itemDiamond.reward_total == 0)
					{
						RewardDiamondNum.Value = "";
					}
					else
					{
						RewardDiamondNum.Value = $"{itemDiamond.reward_total}";
					}
					
					if (itemDiamond.description != "")
					{
						ShowTxtTip.Value = true;
						TxtTip.Value = itemDiamond.description;
					}
					break;
				// Any other type is treated as a progress task: Get always shows. An is_receive of
				// 1 disables it and shows the received button, a finished task with is_receive 0
				// enables it, and anything else leaves it disabled.
				default:
					ShowBar.Value = true;
					ShowBtnGo.Value = false;
					ShowBtnWatch.Value = false;
					ShowBtnInvet.Value = false;
					ShowBtnGet.Value = true;
					ShowTxtProgress.Value = true;
					if (itemDiamond.is_receive == 1)
					{
						BtnGet.Interactable.Value = false;
						ShowBtnIsReceive.Value = true;
					}
					else if (itemDiamond.finish_num >=itemDiamond.complete_num && itemDiamond.is_receive == 0)
					{
						BtnGet.Interactable.Value = true;
						ShowBtnIsReceive.Value = false;
					}
					else
					{
						BtnGet.Interactable.Value = false;
						ShowBtnIsReceive.Value = false;
					}
					RewardDiamondNum.Value = $"{itemDiamond.reward}";
					break;
			}
		}
	}
}
