/*
 * Holds the bindable state and button handlers for the friendship screen of UiFriendship2, which
 * has a tribute page and a visit-and-points page switched by TogPage. The constructor assigns
 * every button and toggle delegate. Most handlers open another panel through UiCenter, Navigation
 * or VmCenter and then call SetEnable on the button. Server data comes in through
 * UpdateFriendShip, Updateearningstotal, UpdateList and UpdateFriVisitVm, which turn it into
 * display strings and visibility flags; UpdateFriVisitVm also resizes the visit list on the open
 * panel. Updateearningstotal parses the earnings strings back, so they must keep their
 * number-plus-unit form.
 */
using System;
using QFramework;
using UnityEngine;

namespace QFramework.Example
{
	// Generate Id:c0819eb1-0687-4c64-ad67-e2db09604e07
	public class VmFriendship2 : VmBase
	{
		public VmTog TogPage = new VmTog();
		public VmBtn BtnPlay= new VmBtn();
		public VmBtn BtnRank= new VmBtn();
		public VmBtn BtnGetAll= new VmBtn();
		public VmBool ShowBtnGetAll= new VmBool();
		public VmString TxtGetNumTip= new VmString();
		public VmList mList = new VmList();

		public VmString TxtFriendNum = new VmString(); //邀约说明数量说明
		
		public VmString TxtFriendGetRMBTip = new VmString(); //好友的总贡献收益数额说明

		/// <summary>
		/// The initial value keeps the number-plus-unit form that Updateearningstotal parses by
		/// dropping the last character.
		/// </summary>
		public VmString TxtTodayEarning = new VmString("0元"); //今日贡献
		public VmString TxtAllEarning = new VmString("0元"); //累计贡献
		
		public VmBool ShowInviteNode = new VmBool(); //是否显示邀请节点
		
		public VmString InviteHead = new VmString();//邀请人的头像
		public VmString InviteName = new VmString();//邀请人的名字
		
		public VmString StarInviteHead = new VmString();//星级邀请人的头像
		public VmString StarInviteName = new VmString();//星级邀请人的名字
		public VmString StarInviteAllEarning = new VmString();
		public VmString StarInviteAllNum = new VmString();
		
		public VmBtn MyFriend= new VmBtn();//我的好友
		public VmBtn FriendShipLog= new VmBtn();//进贡日志
		public VmBtn BtnStarInvite = new VmBtn();//星级邀请人的信息详情
		public VmBtn BtnInvite = new VmBtn();//邀请好友
		
		
		public VmString TxtApplyCondition = new VmString();//渠道状态 升级说明
		public VmString TxtTodayMoreEarning = new VmString();//渠道状态 升级需要的今日收益
		public VmBtn BtnChannelTip = new VmBtn();//渠道状态 升级说明
		public VmString TxtChannelTps = new VmString();//渠道说明
		public VmBtn BtnChannelDetail = new VmBtn();//渠道 查看详情
		public VmBtn BtnUpChanel = new VmBtn();//渠道状态 升级
		public VmString TxtChannelState = new VmString();//渠道状态 申请升级
		public VmBool ShowNumBg = new VmBool(false);
		public VmBool ShowEarningCell = new VmBool(false);
		public VmBool ShowChannelCell = new VmBool(false);
		public VmBool ShowUpChannel = new VmBool();
		public VmBool ShowChannelDetail = new VmBool(false);
		public VmBool IsCanClick = new VmBool();
		public VmBtn BtnMyInviterCall= new VmBtn();//我的邀请人的信息
		public VmBool ShowChannelOpened = new VmBool(false);
		public VmString TxtTodayChannelEarning = new VmString("0元");//今日贡献
		public VmString TxtAllChannelEarning = new VmString("0元");//累计贡献
		
		/// <summary>
		/// MyTimer and PassSec are changed by mDelUpdataTips.
		/// </summary>
		public VmFloat MyTimer = new VmFloat();
		public VmInt PassSec = new VmInt();

		#region 好友拜访页面
		public VmList mFriList = new VmList();
		public VmBtn BtnVisitRecord= new VmBtn();//拜访说明
		public VmBtn BtnAddFri= new VmBtn();//添加好友
		
		
		public VmBool IsShowListFriAdd= new VmBool();//是否需要显示添加按钮
		public VmBool IsShowFriAdd= new VmBool();//是否显示添加好友的view
		
		public VmBtn BtnVisitHelp = new VmBtn();
		public VmBtn BtnInviteVisit = new VmBtn();
		public VmString TxtVisitTip = new VmString();
		#endregion

		//积分
		public VmString TxtTodayPointAdd= new VmString();
		public VmString TxtAllPointAdd= new VmString();
		public VmBtn BtnPointRank = new VmBtn();
		public VmBtn BtnCoinDetail = new VmBtn();
		public VmBtn BtnGive = new VmBtn();
		public VmBtn BtnExchange = new VmBtn();


		public VmFriendship2()
		{
			// When on, hides the tribute page, shows the visit page and requests its data; when
			// off, restores the tribute page.
			TogPage.DelOnTog = (bool IsOn) =>
			{
				if (IsOn)
				{
					UIKit.GetPanel<UiFriendship2>().GoFriendship.gameObject.SetActive(false);
					UIKit.GetPanel<UiFriendship2>().GoVisit.gameObject.SetActive(true);

					//1请求拜访和积分信息
					WebCenter.Instance.ReqFriVisitIndex();
				}
				else
				{
					UIKit.GetPanel<UiFriendship2>().GoFriendship.gameObject.SetActive(true);
					UIKit.GetPanel<UiFriendship2>().GoVisit.gameObject.SetActive(false);
				}
			};
			
			BtnPlay.DelOnBtn = () =>
			{
				Debug.Log("玩法");
				Navigation.Push<UiWebPage>(UILevel.PopUI, new UiWebPageData
				{
					urlOrHtml = 0, title = "共同经营",
					strUrl = WebUtil.domain + "index/index/text?sign=joint_operation", showBanner = true,
					buttom = 0.81f
				});
				BtnPlay.SetEnable();
			};
			BtnRank.DelOnBtn = () =>
			{
				Debug.Log("排行榜");
				VmCenter.GetVm<VmFriendShipRank>().ShowRankManage();
				BtnRank.SetEnable();
			};
			BtnGetAll.DelOnBtn = () =>
			{
				Debug.Log("一键收取");
				// Passes the button itself to GetAllTributeReceive instead of re-enabling it here.
				UiCenter.Instance.GetAllTributeReceive(BtnGetAll);
			};
			MyFriend.DelOnBtn = () =>
			{
				Debug.Log("我的好友");
				QFramework.UiCenter.Instance.ShowFriendMyInvite(1,1);
				UIKit.GetPanel<UiFriendMyInvite>().TogOne.isOn = true;
				
				MyFriend.SetEnable();
			};
			FriendShipLog.DelOnBtn = () =>
			{
				Debug.Log("好友进贡日志");
				QFramework.UiCenter.Instance.ShowFriTributeLog(1);
				// Opens the log at type 1 and then turns on the date toggle, which runs the Tog1
				// handler of VmFriendShipLog.
				UIKit.GetPanel<UiFriendShipLog>().TogData.isOn = true;
				FriendShipLog.SetEnable();
			};
			BtnMyInviterCall.DelOnBtn = () =>
			{
				Debug.Log("我的邀请人信息");
				UiCenter.Instance.ShowMyInviteInfo();
				BtnMyInviterCall.SetEnable();
			};
			BtnStarInvite.DelOnBtn = () =>
			{
				Debug.Log("星级邀请人信息");
				UiCenter.Instance.ShowStarInviteInfo();
				BtnStarInvite.SetEnable();
			};
			BtnInvite.DelOnBtn = () =>
			{
				Debug.Log("邀请好友共同经营");
				UiCenter.Instance.ShowInviteFriend(BtnInvite);
				BtnInvite.SetEnable();
			};
			BtnUpChanel.DelOnBtn = () =>
			{
				Debug.Log("升级渠道");
				WebCenter.Instance.AsyncApplyChannel();
				// Re-enables the button by setting Interactable directly right after the channel
				// request is sent.
				BtnUpChanel.Interactable.Value = true;
			};
			BtnChannelTip.DelOnBtn = () =>
			{
				Debug.Log("渠道说明");
				UiCenter.ShowChannelTip();
				BtnChannelTip.SetEnable();
			};
			BtnChannelDetail.DelOnBtn = () =>
			{
				Debug.Log("查看详情");
				UiCenter.ShowChannelDetail();
				BtnChannelDetail.SetEnable();
			};
			BtnVisitRecord.DelOnBtn = () =>
			{
				Debug.Log("拜访记录");
				UiCenter.Instance.ShowFriVisitLog(1);
				UIKit.GetPanel<UiFriVisitLog>().TogFri.isOn = true;
				BtnVisitRecord.SetEnable();
			};
			BtnAddFri.DelOnBtn = () =>
			{
				Debug.Log("添加好友");
				UiCenter.Instance.ShowFriAdd();
				BtnAddFri.SetEnable();
			};
			BtnVisitHelp.DelOnBtn = () =>
			{
				Debug.Log("拜访说明");
				// The tip text comes from cached visit index data in DataMng, and the callback
				// pops the black background.
				VmCenter.GetVm<VmTxtTip>().InitTxtTip(DataMng.mFriIndex.data.visit_desc, "拜访说明", () =>
				{
					BlackBg.Pop();
				}, false, "确认");
				BtnVisitHelp.SetEnable();
			};
			BtnInviteVisit.DelOnBtn = () =>
			{
				Debug.Log("邀请好友");
				QFramework.UiCenter.Instance.ShowInviteFriend(BtnInviteVisit);
			};
			
			BtnPointRank.DelOnBtn = () =>
			{
				Debug.Log("排行榜");
				VmCenter.GetVm<VmFriendShipRank>().ShowRankFriCoin();
				BtnPointRank.SetEnable();
			};
			BtnCoinDetail.DelOnBtn = () =>
			{
				Debug.Log("积分详情");
				UiCenter.Instance.ShowFriCoinLogDateAndFri(1);
				// Opens the coin log and selects both its date toggle and its income toggle.
				UIKit.GetPanel<UiFriCoinLog>(). TogData.isOn = true;
				UIKit.GetPanel<UiFriCoinLog>(). TogIncome.isOn = true;
				BtnCoinDetail.SetEnable();
			};
			BtnGive.DelOnBtn = () =>
			{
				Debug.Log("赠予积分");
				UiCenter.Instance.ShowFriCoinGive();
				BtnGive.SetEnable();
			};
			BtnExchange.DelOnBtn = () =>
			{
				Debug.Log("兑换积分");
				UiCenter.Instance.ShowFriCoinShop();
				BtnExchange.SetEnable();
			};
		}

		/// <summary>
		/// 直接打开
		/// </summary>
		public void ShowUi()
		{
			UIKit.OpenPanel<UiFriendship2>();

			// Visit data is requested here only when the visit page toggle is already on;
			// otherwise the TogPage handler fetches it when the toggle is switched.
			if (TogPage.Interactable.Value)
			{
				//1请求拜访和积分信息
				WebCenter.Instance.ReqFriVisitIndex();
			}
		}

		public void UpdateFriendShip(FriendShip friendShip)
		{
			// The number background appears only when some earnings are pending, e.g. 0 hides it
			// and 0.5 shows it.
			ShowNumBg.Value = friendShip.data.earnings_total>0;
			
			TxtGetNumTip.Value = string.Format("已获得<color=#FF8364>{0}元</color>\n达到<color=#FF8364>{1}元</color>自动转入钱包", friendShip.data.earnings_total,
				friendShip.data.receive_limit);
			
			//b) 我的好友：0人
			TxtFriendNum.Value = string.Format("我的好友：{0}人", friendShip.data.friends_total);
			//c) 预计每位好友每天可为你产出0元
			TxtFriendGetRMBTip.Value = string.Format("预计每位好友每天可为你产出{0}元", friendShip.data.tribute_earnings);
			
			ShowEarningCell.Value = friendShip.data.total_earnings > 0;
			TxtTodayEarning.Value = string.Format("{0}元", friendShip.data.today_earnings);
			TxtAllEarning.Value = string.Format("{0}元", friendShip.data.total_earnings);
			
			// An is_exist value of 1 marks an inviter; any other value hides the invite node but
			// leaves the old head and name in place.
			if (friendShip.data.last_user.is_exist == 1)
			{
				ShowInviteNode.Value=true;
				InviteHead.Value = friendShip.data.last_user.info.head_img; 
				InviteName.Value = friendShip.data.last_user.info.user_nickname;
			}
			else
			{
				ShowInviteNode.Value=false;
			}
			
			ShowChannelCell.Value = friendShip.data.is_show_channel;
			TxtApplyCondition.Value = string.Format("累计获得{0}元后成为渠道，当前已获得{1}元。", friendShip.data.channel.apply_condition,
				friendShip.data.total_earnings);
			TxtTodayMoreEarning.Value = string.Format("{0}元", friendShip.data.channel.today_money);
			TxtChannelTps.Value = friendShip.data.intro;

			// Clears all four channel flags first so a state from an earlier call does not linger
			// when no branch below sets them.
			IsCanClick.Value = false;
			ShowUpChannel.Value = false;
			ShowChannelDetail.Value = false;
			ShowChannelOpened.Value = false;
			// The channel row shows once total earnings reach apply_condition, e.g. 100 of 100, or
			// when the channel is already open regardless of earnings.
			if (friendShip.data.total_earnings >= friendShip.data.channel.apply_condition || friendShip.data.channel.is_channel==3)
			{
				ShowUpChannel.Value = true;
				// Statuses 0 and 2 both allow a new application.
				if (friendShip.data.channel.is_channel == 0 || friendShip.data.channel.is_channel == 2)
				{
					///0 申请升级 1申请中 2 被拒绝，3已经开通
					IsCanClick.Value = true;
					TxtChannelState.Value = "升级渠道";
				}
				else if (friendShip.data.channel.is_channel == 1)
				{
					IsCanClick.Value = false;
					TxtChannelState.Value = "申请中";
				}
				else if (friendShip.data.channel.is_channel == 3)
				{
					// An opened channel swaps the upgrade row for the detail row and shows the
					// channel's own earnings.
					ShowUpChannel.Value = false;
					ShowChannelDetail.Value = true;
					ShowChannelOpened.Value = true;
					TxtTodayChannelEarning.Value = string.Format("{0}元", friendShip.data.channel.today_money);
					TxtAllChannelEarning.Value = string.Format("{0}元", friendShip.data.channel.all_distribution_log);
				}
			}
			
			//贡献收益 红点
			UiCenter.Instance.ShowBubble();
		}

		/// <summary>
		/// 点击自己的贡献收益红点后 刷新面板数据
		/// </summary>
		public void Updateearningstotal(TributeReceive  tributeReceive)
		{
			TxtGetNumTip.Value = string.Format("已获得<color=#FF8364>{0}元</color>\n达到<color=#FF8364>{1}元</color>自动转入钱包", tributeReceive.data.earnings_total,
				DataMng.mFriendShip.data.receive_limit);
			ShowNumBg.Value = tributeReceive.data.earnings_total>0;

			#region 计算今日和累计
			// Strips the trailing unit character and adds the new tribute, e.g. "1.5元" plus 0.3
			// gives 1.8, so the earnings cell shows; text without the number-plus-unit form makes
			// float.Parse throw.
			ShowEarningCell.Value = float.Parse(TxtTodayEarning.Value.Remove(TxtTodayEarning.Value.Length-1)) + tributeReceive.data.add_tribute > 0;
			//人工维护每日数值
			TxtTodayEarning.Value = string.Format("{0:G7}元", float.Parse(TxtTodayEarning.Value.Remove(TxtTodayEarning.Value.Length-1)) + tributeReceive.data.add_tribute);
			TxtAllEarning.Value = string.Format("{0:G7}元", float.Parse(TxtAllEarning.Value.Remove(TxtAllEarning.Value.Length-1)) + tributeReceive.data.add_tribute);
			#endregion

			// A positive all_money shows a toast that reports that amount as moved to the balance.
			if (tributeReceive.data.all_money > 0)
			{
				UiCenter.Instance.ShowToast(string.Format("{0}元已自动转入余额", tributeReceive.data.all_money));
			}
			
		}
		/// <summary>
		/// 刷新进贡列表
		/// </summary>
		/// <param name="bubble"></param>
		public void UpdateList(Bubble bubble)
		{
			//超过设定数量后 才显示一键收取
			ShowBtnGetAll.Value = bubble.data.tribute.Count > DataMng.mFriendShip.data.show_onekey_num;
			// Hands the tribute entries to the list, with ItemFriendTribute views and
			// VmItemFriendTribute models.
			mList.SetListItem<ItemFriendTribute, VmItemFriendTribute>(bubble.data.tribute);
		}

		public void mDelUpdataTips()
		{
			// Each call adds one to PassSec until it reaches operate_time. For example, with 3 it
			// counts 0 to 3, and the next call sets MyTimer to 0 while PassSec stays at 3.
			if (PassSec.Value < DataMng.mGlobalParams.data.operate_time)
			{
				PassSec.Value += 1;
			}
			else
			{
				MyTimer.Value = 0f;
			}
		}
		
		/// <summary>
		/// 刷新好友拜访页面
		/// </summary>
		/// <param name="info"></param>
		public void UpdateFriVisitVm(InfoFriIndex info)
		{
			//公告
			TxtVisitTip.Value = info.data.friend_desc;
			//记录自己在列表中的位置
			info.data.IndexMaster= info.data.friend_list.FindIndex(f => f.is_master.Equals(1));
			Debug.LogError("ssss =>"+info.data.IndexMaster);
			// IndexMaster is stored before the list is built and is -1 when no entry has is_master
			// equal to 1.
			mFriList.SetListItem<ItemFriVisit, VmItemFriVisit>(info.data.friend_list);
			
			
			IsShowListFriAdd.Value = info.data.friend_list.Count < 5; //是否需要显示添加按钮
			IsShowFriAdd.Value = !IsShowListFriAdd.Value;//是否显示添加好友的view
			
			if (IsShowListFriAdd.Value)
			{
				// Fewer than five friends leaves room for the add row. The height is 235 per
				// friend plus 480, e.g. 3 friends give 1185, and the add button's parent moves to
				// the end of its siblings.
				UIKit.GetPanel<UiFriendship2>().VisiFriPanel.SetSizeHeight( 235*info.data.friend_list.Count+480);
				//添加好友按钮 add
				UIKit.GetPanel<UiFriendship2>().BtnFriListAdd.transform.parent.transform.SetAsLastSibling();
			}
			else
			{
				// Five or more friends use a fixed height.
				UIKit.GetPanel<UiFriendship2>().VisiFriPanel.SetSizeHeight( 1420);
			}
		}
	}
}
