/*
 * Holds what the friend visit profile panel shows and decides what its buttons do. UpdateVm copies
 * one friend's fields into the display strings, then sets the visit button's enable state, its
 * label and the visitCall it runs. contactCall opens the inviter popup for that friend.
 * SetCountDown starts a cooldown from watch_space, callCountDown lowers it, and when it reaches
 * zero UpdateVm runs again with the stored MyItem.
 */
using System;
using UnityEngine;
using QFramework;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Collections;
using Loxodon.Framework.ViewModels;

namespace QFramework.Example
{
    // Generate Id:4dfc1212-408f-4e6f-9985-d9f1c9fe4b33
    public class VmFriVIsitInfo : VmBase
    {
        /// <summary>
        /// Remaining cooldown steps: SetCountDown fills it, each callCountDown call lowers it by
        /// one, and while it is above zero UpdateVm keeps the visit button disabled.
        /// </summary>
        public int TimeCountDown;
        public VmBtn BtnClose = new VmBtn();
        
        /// <summary>
        /// 头像
        /// </summary>
        public VmString HeadUrl = new VmString();
        
        /// <summary>
        /// 用户名
        /// </summary>
        public VmString TxtUserName = new VmString();
        
        /// <summary>
        /// id
        /// </summary>
        public VmString TxtUserId = new VmString();
        public VmBtn BtnContact = new VmBtn();
        
        /// <summary>
        /// 签名
        /// </summary>
        public VmString TxtSignature = new VmString();
        
        /// <summary>
        /// 加入天数
        /// </summary>
        public VmString TxtDay = new VmString();
        
        /// <summary>
        /// 贡献金额
        /// </summary>
        public VmString TxtMoney = new VmString();
        
        /// <summary>
        /// 邀请人数
        /// </summary>
        public VmString TxtPeople = new VmString();
        public VmBtn BtnVisit = new VmBtn();
        
        /// <summary>
        /// 按钮描述
        /// </summary>
        public VmString TxtBtn = new VmString();
        /// <summary>
        /// Bound to the view's MyTimer; it holds the cooldown length while one runs and is set back
        /// to 0 when the count ends.
        /// </summary>
        public VmFloat StartCountDown = new VmFloat();
        
        public CallBack callCountDown;//倒计时回调
        
         private CallBack visitCall;
         
         private CallBack contactCall;
         
         /// <summary>
         /// The friend last passed to UpdateVm, reused when a countdown ends and by the free visit
         /// request.
         /// </summary>
         private ItemFriVisit MyItem;
         
        public VmFriVIsitInfo()
        {
            BtnClose.DelOnBtn = () =>
            {
                BlackBg.Pop();
            };
            
            BtnContact.DelOnBtn = () =>
            {
                contactCall?.Invoke();
            };
            
            BtnVisit.DelOnBtn = () =>
            {
                visitCall?.Invoke();
            };
            
            // With TimeCountDown at 3, successive calls label the button 准备中..2, ..1, ..0; the
            // last call zeroes StartCountDown and reruns UpdateVm with MyItem, which rebuilds the
            // button because the count is no longer positive.
            callCountDown = () =>
            {
                Debug.Log("计时器");
                TimeCountDown--;
                TxtBtn.Value = "准备中.."+TimeCountDown;
                if (TimeCountDown <= 0)
                {
                    StartCountDown.Value=0;
                    UpdateVm(MyItem);
                }
            };
        }

        public void SetCountDown()
        {
            BtnVisit.SetEnable(false);
            // The timer value and the local counter both start from watch_space, and the button is
            // disabled first so it cannot be pressed during the cooldown.
            StartCountDown.Value = TimeCountDown = DataMng.mFriIndex.data.watch_space;
        }
        
        public void UpdateVm(ItemFriVisit fri)
        {
            MyItem = fri;
            
            // Rebuilt on every update so the contact button opens the inviter popup for the friend
            // shown now.
            contactCall = () =>
            {
                Debug.Log("去联系");
                BlackBg.Push<UiInviterInfo>(UILevel.PopUI, null, UILevel.PopUI); 
                VmCenter.GetVm<VmInviterInfo>().UpdateFriVisit(fri);

            };
            
            HeadUrl.Value = fri.head_img;
            TxtUserName.Value = fri.user_nickname;
            TxtUserId.Value = "ID:"+fri.invite_code;
            TxtSignature.Value = fri.sign_desc??"";
            // Days since joining are the elapsed seconds over 86400, so 172800 seconds shows 2;
            // the size tags render the number larger than the unit.
            TxtDay.Value = $"<size=60>{(CLMath.GetUnixTime()-fri.create_time)/86400}</size> <size=36>天</size>";
            TxtMoney.Value = $"<size=60>{fri.amount}</size> <size=36>元</size>";
            TxtPeople.Value = $"<size=60>{fri.lastid_num}</size> <size=36>人</size>";
            
            // While a cooldown is running, the profile text is refreshed but the button stays
            // disabled and visitCall is left unchanged.
            if (TimeCountDown > 0)
            {
                StartCountDown.Value = TimeCountDown;
                BtnVisit.SetEnable(false);
                return;
            }
            
            if (fri.visit_num > 0)
            {
                BtnVisit.SetEnable(true);
                var gold = string.Empty;
                // The label prefix shows sprite 1 with the free count while free visits remain,
                // otherwise sprite 0; the same count picks the visitCall set below.
                if (DataMng.mFriIndex.data.free_watch_num> 0)
                {
                    gold = $"<sprite=1><size=50>x{DataMng.mFriIndex.data.free_watch_num}</size>";
                }
                else
                {
                    gold = "<sprite=0>";
                }
                
                switch (fri.is_visit)
                {
                    // is_visit 2 leaves TxtBtn as it was, 0 labels the button as a visit and 1 as
                    // a return visit.
                    case 2:
                        break;
                    case 0:
                        //前往拜访
                        TxtBtn.Value = $"{gold}拜访";
                        break;
                    case 1:
                        /////前往回访
                        TxtBtn.Value = $"{gold}回访";
                        break;
                }

            }
            else
            {
                // With no visits left, the button is disabled and visitCall only shows a toast;
                // the return skips the free and ad-based visit setup below.
                BtnVisit.SetEnable(false);
                TxtBtn.Value = "已拜访";
                
                //已完成拜访
                visitCall = () =>
                {
                    UiCenter.Instance.ShowToast("已拜访完成，去拜访其他好友吧！");
                };
                return;
            }
            
            if (DataMng.mFriIndex.data.free_watch_num > 0)
            {
                visitCall = () =>
                {
                    Debug.Log("用啤酒拜访");
                    WebCenter.Instance.ReqFriGoVisit(MyItem,BtnVisit); 
                };  
            }
            else
            {
                visitCall = () =>
                {
                    Debug.Log("去拜访");
                    AdsMgr.Instance.PlayAdsReward(BtnVisit, fri.friend_id, id =>
                        {
                            VmCenter.GetVm<VmDlgTipGetFriCoin>().ShowUi();
                            
                            // The list entry is found by friend_id and decremented there, then the
                            // friendship view model is refreshed; a missing entry skips that step,
                            // but the ad is still reported with id.
                            var entry = DataMng.mFriIndex.data.friend_list.Find(s=>s.friend_id.Equals(fri.friend_id));
                            if (entry != null)
                            {
                                entry.visit_num--;
                                VmCenter.GetVm<VmFriendship2>().UpdateFriVisitVm(DataMng.mFriIndex);
                            
                            }
                            WebCenter.ReqFriendWatchAds(id);
                        }, null
                    );
                
                };
            }
        }
    }
}
