/*
 * Hosts the friend visit log panel. OnInit binds the close button and both tab toggles to the
 * VmFriVisitLog from VmCenter, and that view model switches the scroll lists held in tempScrolls.
 * Opening shows the banner ad, hiding or closing removes it, and closing also resets the view
 * model's page values.
 */
using QFramework;
using UnityEngine;
using BaseData;
using DG.Tweening;
using UnityEngine.UI;
using System.Collections.Generic;

namespace QFramework.Example
{
    public class UiFriVisitLogData : UIPanelData
    {
    }

    public class UiFriVisitLog : UIPanel
    {
        
        public Button BtnClose;
        
        public Text Txt01;
        public Text Txt02;
        public Toggle TogFri;
        public Toggle TogMe;
        public Transform RootTran;
        private Loxodon.Framework.Binding.Builder.BindingSet<UiFriVisitLog, VmFriVisitLog> bindingSet;
        
        public List<GameObject> ScrollPrefabs = new List<GameObject>();
        
        /// <summary>
        /// Read by VmFriVisitLog.UpdateVm, which treats index i as the list for tab i + 1, so the
        /// order here must match the tab numbers.
        /// </summary>
        public List<GameObject> tempScrolls = new List<GameObject>();
        
        public const string Name = "UiFriVisitLog";

        private UiFriVisitLogData mPrivateData = null;

        protected override void ProcessMsg(int eventId, QMsg msg)
        {
        }

        protected override void OnInit(IUIData uiData = null)
        {
            mData = uiData as UiFriVisitLogData ?? new UiFriVisitLogData();


       			bindingSet = this.CreateBindingSet<UiFriVisitLog, VmFriVisitLog>(VmCenter.GetVm<VmFriVisitLog>());      


            bindingSet.Bind(BtnClose)
            .For(v => v.onClick)
            .To(vm => vm.BtnClose.OnBtn);
            
            
            bindingSet.Bind(TogFri)
            .For(v => v.onValueChanged)
            .To(vm => vm.Tog1.OnTog);
            
            // Each toggle has two bindings: value changes fire the tab command, and isOn is kept
            // two-way in step with the tab view model's Interactable flag, updating on
            // onValueChanged.
            bindingSet.Bind(TogFri)
            .For(v => v.isOn, v => v.onValueChanged)
            .To(vm => vm.Tog1.Interactable.Value)
            .TwoWay();
            
            bindingSet.Bind(TogMe)
            .For(v => v.onValueChanged)
            .To(vm => vm.Tog2.OnTog);
            
            bindingSet.Bind(TogMe)
            .For(v => v.isOn, v => v.onValueChanged)
            .To(vm => vm.Tog2.Interactable.Value)
            .TwoWay();
   			
   			// The bindings above only take effect once Build runs, so it has to stay last in
   			// OnInit.
   			bindingSet.Build();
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
            // The view model comes from VmCenter rather than from the panel, so its page values
            // are reset here through InitPageValue on close.
            VmCenter.GetVm<VmFriVisitLog>().InitPageValue();
            AdsMgr.Instance.HideBanner();
        }

        protected override void ClearUIComponents()
        {
            mData = null;
        }
        
        public UiFriVisitLogData Data => mData;

        /// <summary>
        /// Lazily creates empty data on read so Data is never null, and the setter mirrors the
        /// value into the base mUIData.
        /// </summary>
        private UiFriVisitLogData mData
        {
            get { return mPrivateData ?? (mPrivateData = new UiFriVisitLogData()); }
            set
            {
                mUIData = value;
                mPrivateData = value;
            }
        }
    }
}
