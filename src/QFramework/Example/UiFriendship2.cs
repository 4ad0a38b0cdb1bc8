/*
 * Drives a two-tab friendship panel: a friendship-stall page and a visit-friends page. All of its
 * widgets are bound to a shared VmFriendship2 view model. OnInit builds one Loxodon binding set:
 * button clicks go to view-model commands, text and visibility follow view-model values, and the
 * two CUiList widgets take their list view models from it. The view model's MyTimer value starts
 * or stops a once-per-second callback that fires mDelTime, which is bound two-way to the view
 * model's mDelUpdataTips. Panel data is kept in a lazily created UiFriendship2Data that is
 * mirrored into the base panel's mUIData.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using QFramework;
using CL;
using Loxodon.Framework.Binding.Builder;
using Loxodon.Framework.Binding.Proxy;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Attributes;
using CustomBindingExpression = Loxodon.Framework.Binding.Proxy.Sources.EmitBindingExpression;
using System.Linq.Expressions;

namespace QFramework.Example
{
    public class UiFriendship2 : UIPanel
    {
        /// <summary>
        /// Public scene references; each one is the view side of a binding declared in OnInit, so
        /// renaming a field means updating its binding line too.
        /// </summary>
        public Toggle TogPage;
        public GameObject GoFriendship;
        public GameObject GoVisit;
        [Header("友谊摊")] public Button BtnPlay;
        public Button BtnRank;
        public Button BtnGetAll;
        public Text TxtGetNumTip;
        public CUiList mList;
        public Text TxtFriendNum;
        public Text TxtFriendGetRMBTip;
        public Text TxtTodayEarning;
        public Text TxtAllEarning;
        public GameObject InviteNode;
        public AsyncSpriteLoader InviteHead;
        public Text InviteName;
        
        public AsyncSpriteLoader StarInviteHead;
        public Text StarInviteName;
        public Text StarInviteAllEarning;
        public Text StarInviteAllNum;

        public Button MyFriend;
        public Button FriendShipLog;
        public Button BtnStarInvite;
        public Button BtnInvite;
        public Text TxtApplyCondition;
        public Text TxtTodayMoreEarning;
        public Button BtnChannelTip;
        public Button BtnChannelDetail;
        public Button BtnUpChanel;
        public Text TxtChannelState;
        public Transform GoChannedOpend;
        public Text TxtTodayChannelEarning;
        public Text TxtAllChannelEarning;
        public Button BtnMyInviterCall;

        /// <summary>
        /// Widgets from here down belong to the visit-friends page and bind to the view model's
        /// visit members.
        /// </summary>
        [Header("拜访好友")]
        public RectTransform VisiFriPanel;
        public CUiList mFriList;
        public Button BtnFriListAdd;
        public Button BtnVisitRecord;
        public Button BtnAddFri;
        public Button BtnVisitHelp;
        public Text TxtVisitTip;
        public Button BtnInviteVisit;
        public Text TxtTodayPointAdd;
        public Text TxtAllPointAdd;
        public Button BtnPointRank;
        public Button BtnCoinDetail;
        public Button BtnGive;
        public Button BtnExchange;

        /// <summary>
        /// Created and built once in OnInit; all widget-to-view-model connections live in this set.
        /// </summary>
        BindingSet<UiFriendship2, VmFriendship2> bindingSet;
        /// <summary>
        /// Fired by UpdateTiemr every second while MyTimer is positive; OnInit binds it two-way to
        /// the view model's mDelUpdataTips.
        /// </summary>
        public UnityEvent mDelTime;

		public const string Name = "UiFriendship2";

        
		
        /// <summary>
        /// Backing store for mData; stays null until first read or assignment.
        /// </summary>
        private UiFriendship2Data mPrivateData = null;
        protected override void OnInit(IUIData uiData = null)
		{
			// A null uiData or one of another type falls back to a fresh default UiFriendship2Data
			// rather than leaving mData unset.
			mData = uiData as UiFriendship2Data ?? new UiFriendship2Data();
             // The binding source is the view model obtained from VmCenter, so state set on that
             // view model elsewhere shows up in this panel.
             bindingSet = this.CreateBindingSet(VmCenter.GetVm<VmFriendship2>());
             bindingSet.Bind(TogPage).For(v => v.onValueChanged).To<bool>(vm => vm.TogPage.OnTog); 
             // Two-way binding whose second argument names onValueChanged as the update trigger,
             // so user toggles write back into TogPage.Interactable.Value.
             bindingSet.Bind(TogPage).For(v => v.isOn, v => v.onValueChanged).To(vm => vm.TogPage.Interactable.Value).TwoWay();
             bindingSet.Bind(BtnPlay).For(v => v.onClick).To(vm => vm.BtnPlay.OnBtn); 
             bindingSet.Bind(BtnRank).For(v => v.onClick).To(vm => vm.BtnRank.OnBtn); 
             bindingSet.Bind(BtnGetAll).For(v => v.onClick).To(vm => vm.BtnGetAll.OnBtn); 
             // Visibility bindings like this one show or hide the whole GameObject, not just its
             // interactable state.
             bindingSet.Bind(BtnGetAll.gameObject).For(v => v.activeSelf).To(vm => vm.ShowBtnGetAll.Value); 
             bindingSet.Bind(TxtGetNumTip).For(v => v.text).To(vm => vm.TxtGetNumTip.Value); 
             // Targets the tip text's parent object, so the background and the text are hidden
             // together by ShowNumBg.
             bindingSet.Bind(TxtGetNumTip.transform.parent.gameObject).For(v => v.activeSelf).To(vm => vm.ShowNumBg.Value); 
             // The list widget receives its entire list view model, so item content is supplied by
             // the view model and not by this panel.
             bindingSet.Bind(mList).For(v => v.ListVm).To(vm => vm.mList.Value); 
             bindingSet.Bind(TxtFriendNum).For(v => v.text).To(vm => vm.TxtFriendNum.Value); 
             bindingSet.Bind(TxtFriendGetRMBTip).For(v => v.text).To(vm => vm.TxtFriendGetRMBTip.Value); 
             bindingSet.Bind(TxtTodayEarning).For(v => v.text).To(vm => vm.TxtTodayEarning.Value); 
             bindingSet.Bind(TxtAllEarning).For(v => v.text).To(vm => vm.TxtAllEarning.Value);  
             bindingSet.Bind(InviteNode.gameObject).For(v => v.activeSelf).To(vm => vm.ShowInviteNode.Value); 
             bindingSet.Bind(InviteHead).For(v => v.SpriteName).To(vm => vm.InviteHead.Value); 
             bindingSet.Bind(InviteName).For(v => v.text).To(vm => vm.InviteName.Value); 
             bindingSet.Bind(StarInviteHead).For(v => v.SpriteName).To(vm => vm.StarInviteHead.Value); 
             bindingSet.Bind(StarInviteName).For(v => v.text).To(vm => vm.StarInviteName.Value); 
             bindingSet.Bind(StarInviteAllEarning).For(v => v.text).To(vm => vm.StarInviteAllEarning.Value); 
             bindingSet.Bind(StarInviteAllNum).For(v => v.text).To(vm => vm.StarInviteAllNum.Value); 
             bindingSet.Bind(MyFriend).For(v => v.onClick).To(vm => vm.MyFriend.OnBtn); 
             bindingSet.Bind(FriendShipLog).For(v => v.onClick).To(vm => vm.FriendShipLog.OnBtn); 
             bindingSet.Bind(BtnStarInvite).For(v => v.onClick).To(vm => vm.BtnStarInvite.OnBtn); 
             bindingSet.Bind(BtnInvite).For(v => v.onClick).To(vm => vm.BtnInvite.OnBtn);  
             bindingSet.Bind(TxtApplyCondition).For(v => v.text).To(vm => vm.TxtApplyCondition.Value); 
             bindingSet.Bind(TxtTodayMoreEarning).For(v => v.text).To(vm => vm.TxtTodayMoreEarning.Value); 
             bindingSet.Bind(BtnChannelTip).For(v => v.onClick).To(vm => vm.BtnChannelTip.OnBtn); 
             bindingSet.Bind(BtnChannelDetail).For(v => v.onClick).To(vm => vm.BtnChannelDetail.OnBtn); 
             bindingSet.Bind(BtnChannelDetail.gameObject).For(v => v.activeSelf).To(vm => vm.ShowChannelDetail.Value); 
             bindingSet.Bind(BtnUpChanel).For(v => v.onClick).To(vm => vm.BtnUpChanel.OnBtn); 
             // BtnUpChanel is bound three ways: click, interactable via IsCanClick, and visibility
             // via ShowUpChannel.
             bindingSet.Bind(BtnUpChanel).For(v => v.interactable).To(vm => vm.IsCanClick.Value); 
             bindingSet.Bind(BtnUpChanel.gameObject).For(v => v.activeSelf).To(vm => vm.ShowUpChannel.Value); 
             bindingSet.Bind(TxtChannelState).For(v => v.text).To(vm => vm.TxtChannelState.Value); 
             // These two bindings toggle the parent containers of FriendShipLog and BtnUpChanel,
             // hiding the whole earning and channel cells.
             bindingSet.Bind(FriendShipLog.transform.parent.gameObject).For(v => v.activeSelf).To(vm => vm.ShowEarningCell.Value); 
             bindingSet.Bind(BtnUpChanel.transform.parent.gameObject).For(v => v.activeSelf).To(vm => vm.ShowChannelCell.Value); 
             bindingSet.Bind(BtnMyInviterCall).For(v => v.onClick).To(vm => vm.BtnMyInviterCall.OnBtn); 
             // Whenever the view model changes MyTimer, the setter below runs and starts or stops
             // the repeating timer.
             bindingSet.Bind(this).For(v => v.MyTimer).To(vm => vm.MyTimer.Value); 
             bindingSet.Bind(this).For(v => v.mDelTime).To(vm => vm.mDelUpdataTips).TwoWay(); 
             bindingSet.Bind(GoChannedOpend.gameObject).For(v => v.activeSelf).To(vm => vm.ShowChannelOpened.Value); 
             bindingSet.Bind(TxtTodayChannelEarning).For(v => v.text).To(vm => vm.TxtTodayChannelEarning.Value); 
             bindingSet.Bind(TxtAllChannelEarning).For(v => v.text).To(vm => vm.TxtAllChannelEarning.Value);  
             bindingSet.Bind(mFriList).For(v => v.ListVm).To(vm => vm.mFriList.Value); 
             bindingSet.Bind(BtnVisitRecord).For(v => v.onClick).To(vm => vm.BtnVisitRecord.OnBtn); 
             // The list-header add button and BtnAddFri both route to the same BtnAddFri command.
             bindingSet.Bind(BtnFriListAdd).For(v => v.onClick).To(vm => vm.BtnAddFri.OnBtn); 
             bindingSet.Bind(BtnFriListAdd.transform.parent.gameObject).For(v => v.activeSelf).To(vm => vm.IsShowListFriAdd.Value); 
             bindingSet.Bind(BtnAddFri).For(v => v.onClick).To(vm => vm.BtnAddFri.OnBtn); 
             bindingSet.Bind(BtnAddFri.gameObject).For(v => v.activeSelf).To(vm => vm.IsShowFriAdd.Value); 
             bindingSet.Bind(BtnVisitHelp).For(v => v.onClick).To(vm => vm.BtnVisitHelp.OnBtn); 
             bindingSet.Bind(BtnInviteVisit).For(v => v.onClick).To(vm => vm.BtnInviteVisit.OnBtn); 
             bindingSet.Bind(TxtVisitTip).For(v => v.text).To(vm => vm.TxtVisitTip.Value); 
             bindingSet.Bind(TxtTodayPointAdd).For(v => v.text).To(vm => vm.TxtTodayPointAdd.Value); 
             bindingSet.Bind(TxtAllPointAdd).For(v => v.text).To(vm => vm.TxtAllPointAdd.Value); 
             bindingSet.Bind(BtnPointRank).For(v => v.onClick).To(vm => vm.BtnPointRank.OnBtn); 
             bindingSet.Bind(BtnCoinDetail).For(v => v.onClick).To(vm => vm.BtnCoinDetail.OnBtn); 
             bindingSet.Bind(BtnGive).For(v => v.onClick).To(vm => vm.BtnGive.OnBtn); 
             bindingSet.Bind(BtnExchange).For(v => v.onClick).To(vm => vm.BtnExchange.OnBtn);
             // Must follow every Bind call; only bindings declared before Build are activated.
             bindingSet.Build();
        }
        /// <summary>
        /// A one-way sink for the binding: the getter ignores the stored value and always returns
        /// 0.
        /// </summary>
        public float MyTimer
        {
            get { return 0; }
            set
            {
                if (value > 0)
                {
                    // The IsInvoking check stops repeated positive values from stacking extra
                    // timers; for example, values 5, then 4, then 3 keep a single one-second tick.
                    if (!this.IsInvoking("UpdateTiemr"))
                    {
                        // No initial delay and a one-second period: the first tick fires right
                        // away, then once per second. The method is found by its string name, so
                        // renaming UpdateTiemr would silently stop the ticks.
                        this.InvokeRepeating("UpdateTiemr", 0, 1);
                    }
                }
                else
                {
                    // Zero or a negative value stops the ticks.
                    this.CancelInvoke("UpdateTiemr");
                }
            }
        }

        protected void UpdateTiemr()
        {
            // Each tick only raises the event; the view model does the actual countdown work
            // through its bound handler.
            mDelTime.Invoke(); 
        }
        
       
        protected override void OnOpen(IUIData uiData =null)
        {
            // Broadcasts an EventUnderUi with show set to true each time the panel opens, for
            // listeners elsewhere.
            TypeEventSystem.Send(new EventUnderUi(){show = true});
        }
        protected override void OnShow()
        {
        }
        protected override void OnHide()
        {
        }
        protected override void OnClose()
        {
        }
        protected override void ClearUIComponents()
        {		
            // Goes through the mData setter, clearing both mUIData and mPrivateData; the next read
            // of Data then returns a fresh empty UiFriendship2Data.
            mData = null;
        }

        /// <summary>
        /// Public read access; it never returns null because the getter of mData creates data on
        /// demand.
        /// </summary>
        public UiFriendship2Data Data
        {
            get
			{
				return mData;
            }
        }
        UiFriendship2Data mData
        {
            get
            {
                // Lazy creation means a read before OnInit, or after clearing, still yields a
                // usable default object.
                return mPrivateData ?? (mPrivateData = new UiFriendship2Data());
            }
            set
            {
                // Writing both fields keeps the base panel's mUIData and this panel's typed copy
                // pointing at the same instance.
                mUIData = value;
                mPrivateData = value;
            }
        }
    }
}
