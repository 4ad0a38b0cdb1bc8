/*
 * Shows one friend's visit profile by binding each serialized widget to the VmFriVIsitInfo fetched
 * from VmCenter. The panel only displays what that view model holds and forwards clicks back to
 * it. OnInit must build the binding set before anything appears. The view model's countdown value
 * and callback are handed to the base timer members MyTimer and mDelTime. Opening the panel shows
 * the banner ad, and hiding it removes the banner again.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using QFramework;
using UnityEngine.Events;

namespace QFramework.Example
{
	public class UiFriVisitInfo : UiPanelTimer
	{
   
   Loxodon.Framework.Binding.Builder.BindingSet<UiFriVisitInfo, VmFriVIsitInfo> bsFriVisitInfo;
   
   public System.Action DelCountDown;
     
       public const string Name = "UiFriVisitInfo";
	    	
		[SerializeField] public TextMeshProUGUI TxtTitle;
		[SerializeField] public Button BtnClose;
		[SerializeField] public CL.AsyncSpriteLoader HeadIcon;
		[SerializeField] public Text TxtUserName;
		[SerializeField] public Text TxtUserId;
		[SerializeField] public Button BtnConnect;
		[SerializeField] public Text TxtSignature;
		[SerializeField] public Text TxtDay;
		[SerializeField] public Text TxtMoney;
		[SerializeField] public Text TxtPeople;
		[SerializeField] public Button BtnVisit;
		[SerializeField] public TextMeshProUGUI TxtBtn;
	
		protected override void ProcessMsg (int eventId, QMsg msg)
		{
		}
	
		protected override void OnInit(IUIData uiData = null)
		{ 
            mData = uiData as UiFriVisitInfoData ?? new UiFriVisitInfoData();




            // The view model is fetched from VmCenter rather than created here, so this panel only
            // reads from it and forwards clicks to it.
            bsFriVisitInfo = this.CreateBindingSet<UiFriVisitInfo, VmFriVIsitInfo>(VmCenter.GetVm<VmFriVIsitInfo>());      


   bsFriVisitInfo.Bind(BtnClose)
            .For(v => v.onClick)
            .To(vm => vm.BtnClose.OnBtn);
   
   bsFriVisitInfo.Bind(HeadIcon)
		.For(v => v.SpriteName)
		.To(vm => vm.HeadUrl.Value);

   bsFriVisitInfo.Bind(TxtUserName)
            .For(v => v.text)
            .To(vm => vm.TxtUserName.Value);

   bsFriVisitInfo.Bind(TxtUserId)
            .For(v => v.text)
            .To(vm => vm.TxtUserId.Value);
	
   bsFriVisitInfo.Bind(BtnConnect)
            .For(v => v.onClick)
            .To(vm => vm.BtnContact.OnBtn);
   
   bsFriVisitInfo.Bind(TxtSignature)
            .For(v => v.text)
            .To(vm => vm.TxtSignature.Value);
   
   bsFriVisitInfo.Bind(TxtDay)
            .For(v => v.text)
            .To(vm => vm.TxtDay.Value);
   
   bsFriVisitInfo.Bind(TxtMoney)
            .For(v => v.text)
            .To(vm => vm.TxtMoney.Value);
   
   bsFriVisitInfo.Bind(TxtPeople)
            .For(v => v.text)
            .To(vm => vm.TxtPeople.Value);

   // BtnVisit gets two bindings: its interactable flag follows the view model's enable state, and
   // its clicks go to OnBtn, which runs whichever visitCall UpdateVm last set.
   bsFriVisitInfo.Bind(BtnVisit)
            .For(v => v.interactable)
            .To(vm => vm.BtnVisit.Interactable.Value);
   
   bsFriVisitInfo.Bind(BtnVisit)
            .For(v => v.onClick)
            .To(vm => vm.BtnVisit.OnBtn);

   bsFriVisitInfo.Bind(TxtBtn)
            .For(v => v.text)
            .To(vm => vm.TxtBtn.Value);
   

			// MyTimer and mDelTime belong to the UiPanelTimer base, and binding them hands over
			// the view model's countdown length and per-tick callback.
			bsFriVisitInfo.Bind(this)
		            .For(v => v.MyTimer)
		            .To(vm => vm.StartCountDown.Value);
		            
		   bsFriVisitInfo.Bind(this)
		            .For(v => v.mDelTime)
		            .To(vm => vm.callCountDown);

   // Every Bind above is only collected until Build activates the whole set, so new bindings must
   // be added before this call.
   bsFriVisitInfo.Build(); 
   
		}
		
		protected override void OnOpen(IUIData uiData = null)
		{ 
		  AdsMgr.Instance.ShowBanner(); // 显示banner
		}
		
		protected override void OnShow()
		{
		}
		
		protected override void OnHide()
		{
			AdsMgr.Instance.HideBanner();
		}
		
		protected override void OnClose()
		{
		}
		
		// 使用定时器InvokeRepeating
		public int TimeCount
		{
			get
			{
				return 0;
			}
			set
			{
				// Non-positive values are ignored, and the IsInvoking check keeps repeated sets
				// from stacking several repeating calls; CountDown then runs every second after a
				// one-second delay.
				if (value <= 0)
				{
					return;
				}
				if (!this.IsInvoking(nameof(CountDown)))
				{
					this.InvokeRepeating(nameof(CountDown), 1f, 1f);
				}

			}
		}		
		public void CountDown()
		{
			
		}
		
		        protected override void ClearUIComponents()
		        {
					TxtTitle = null;
					BtnClose = null;
					HeadIcon = null;
					TxtUserName = null;
					TxtUserId = null;
					BtnConnect = null;
					TxtSignature = null;
					TxtDay = null;
					TxtMoney = null;
					TxtPeople = null;
					BtnVisit = null;
					TxtBtn = null;
		            
		            // Going through the mData setter clears both mUIData and mPrivateData, so a
		            // later read of Data gets a fresh empty UiFriVisitInfoData.
		            mData = null;
		        }
		
		public UiFriVisitInfoData Data => mData;
		
		private UiFriVisitInfoData mPrivateData = null;
		
		/// <summary>
		/// Created lazily on read so Data is never null, and the setter also stores the value in
		/// the base mUIData.
		/// </summary>
		private UiFriVisitInfoData mData
		{
		    get
		    {
		        return mPrivateData ?? (mPrivateData = new UiFriVisitInfoData());
		    }
		    set
		    {
		        mUIData = value;
		        mPrivateData = value;
		    }
		}
	}
}
