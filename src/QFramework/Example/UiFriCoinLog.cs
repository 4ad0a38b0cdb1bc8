/*
 * Shows a friend-coin log panel whose TogIncome, TogGive and TogExchange toggles pick a top tab,
 * and whose TogData and TogFri toggles pick one of two lists under the income tab. VmFriCoinLog
 * holds the selection. OnInit binds each Unity control to a member of the view model fetched from
 * VmCenter. When a toggle turns on, its handler stores that toggle's Index in typeTog or type, may
 * ask UiCenter to show content, and then calls UpdateVm. UpdateVm fetches the live panel from
 * UIKit and sets which tempTog and tempScrolls objects are active and how the date and friend
 * labels are coloured.
 */
using System;
using System.Collections.Generic;
using CL.Common;
using Doozy.Engine.UI;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using LitJson;
using QFramework;
using Spine.Unity;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
	public class UiFriCoinLog :UIPanel
	{
		public Button BtnClose;
		public Toggle TogIncome; 
		public Toggle TogGive;
		public Toggle TogExchange; 
		public Transform RootTran;
		public GameObject TogGroup;
		public Toggle TogData;
		public Toggle TogFri;
		public List<GameObject> ScrollPrefabs=new List<GameObject>();
		/// <summary>
		/// UpdateUpShow indexes tempTog by tab slot, and UpdateVm indexes tempScrolls by type minus
		/// one; missing or destroyed entries are skipped by the Unity truthiness checks, but the
		/// income tab reads tempScrolls[0] and [1] directly, so the list needs at least two slots.
		/// </summary>
		public List<GameObject> tempTog=new List<GameObject>();
		public List<GameObject> tempScrolls=new List<GameObject>();
        public Text TxtDate;
        public Text TxtFri;
        public Text Txt02;
        private BindingSet<UiFriCoinLog, VmFriCoinLog> bindingSet;
        public const string Name = "UiFriCoinLog";
		private UiFriCoinLogData mPrivateData;

        protected override void OnInit(IUIData uiData = null)
        {
		    // A missing or differently typed uiData falls back to an empty UiFriCoinLogData.
		    mData = uiData as UiFriCoinLogData ?? new UiFriCoinLogData();
            bindingSet = this.CreateBindingSet(VmCenter.GetVm<VmFriCoinLog>());

            bindingSet.Bind(BtnClose)
                .For(v => v.onClick)
                .To(vm => vm.BtnClose.OnBtn);

            bindingSet.Bind(TogIncome)
                .For(v => v.onValueChanged)
                .To(vm => vm.TogIncome.OnTog);
            // Two-way binding, so the toggle's isOn and the view model's Interactable value follow
            // each other, with onValueChanged carrying view changes back.
            bindingSet.Bind(TogIncome).For(v => v.isOn, v => v.onValueChanged).To(vm => vm.TogIncome.Interactable.Value).TwoWay();

            bindingSet.Bind(TogGive)
                .For(v => v.onValueChanged)
                .To(vm => vm.TogGive.OnTog);
            bindingSet.Bind(TogGive).For(v => v.isOn, v => v.onValueChanged).To(vm => vm.TogGive.Interactable.Value).TwoWay();

            bindingSet.Bind(TogData)
                .For(v => v.onValueChanged)
                .To(vm => vm.Tog1.OnTog);

            bindingSet.Bind(TogExchange)
                .For(v => v.onValueChanged)
                .To(vm => vm.TogExchange.OnTog);
            bindingSet.Bind(TogExchange).For(v => v.isOn, v => v.onValueChanged).To(vm => vm.TogExchange.Interactable.Value).TwoWay();

            bindingSet.Bind(TogData)
                .For(v => v.onValueChanged)
                .To(vm => vm.Tog1.OnTog);
            bindingSet.Bind(TogData).For(v => v.isOn, v => v.onValueChanged).To(vm => vm.Tog1.Interactable.Value).TwoWay();

            bindingSet.Bind(TogFri)
                .For(v => v.onValueChanged)
                .To(vm => vm.Tog2.OnTog);
            bindingSet.Bind(TogFri).For(v => v.isOn, v => v.onValueChanged).To(vm => vm.Tog2.Interactable.Value).TwoWay();
            // None of the bindings declared above take effect until Build runs.
            bindingSet.Build();
        }

        protected override void OnOpen(IUIData uiData = null)
        {
            // The ad banner is shown while the panel is open and hidden again on both hide and
            // close.
            AdsMgr.Instance.ShowBanner();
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
            // The view model comes from VmCenter rather than being created by the panel; closing
            // calls its InitPageValue before hiding the banner.
            VmCenter.GetVm<VmFriCoinLog>().InitPageValue();
            AdsMgr.Instance.HideBanner();
		}
        protected override void ClearUIComponents()
		{
            mData = null;
        }
		
		public UiFriCoinLogData Data
		{
			get
			{
				return mData;
			}
		}
		
		UiFriCoinLogData mData
		{
			get
			{
				// Creates an empty instance on first read, so after ClearUIComponents sets mData
				// to null, Data returns a fresh empty object instead of null.
				return mPrivateData ?? (mPrivateData = new UiFriCoinLogData());
			}
			set
			{
				// The setter keeps the base class's mUIData in step with the private copy.
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
	public class VmFriCoinLog : VmPage
	{
		public VmBtn BtnClose = new VmBtn();
		public VmTog TogIncome = new VmTog(-1);
		public VmTog TogGive= new VmTog(-2);
		public VmTog TogExchange= new VmTog(-3);
		/// <summary>
		/// typeTog holds the selected top tab (-1, -2 or -3) and type the income list (1 or 2);
		/// both start at 0, which matches no case in UpdateVm.
		/// </summary>
		public VmInt typeTog = new VmInt(0);
		public VmInt type = new VmInt(0);
		public VmTog Tog1 = new VmTog(1);
		public VmTog Tog2 = new VmTog(2);

		public VmFriCoinLog()
		{
            BtnClose.DelOnBtn = () =>
            {
                UIKit.ClosePanel<UiFriCoinLog>();
            };
            TogIncome.DelOnTog = (bool IsOn) =>
            {
                // Off events are ignored, so only the toggle being switched on updates state and
                // calls UpdateVm.
                if (IsOn)
                {
                    typeTog.Value = TogIncome.Index;
                    UpdateVm();
                }
            };
            TogGive.DelOnTog = (bool IsOn) =>
            {
                if (IsOn)
                {
                    typeTog.Value = TogGive.Index;
                    // Asks UiCenter for the give content before UpdateVm shows tempTog[0].
                    UiCenter.Instance.ShowFriCoinLogGiveAndEx(1);
                    UpdateVm();
                }
            };
            TogExchange.DelOnTog = (bool IsOn) => {
	            if (IsOn)
	            {
		            typeTog.Value = TogExchange.Index;
		            // Asks UiCenter for the exchange content before UpdateVm shows tempTog[1].
		            UiCenter.Instance.ShowFriCoinLogGiveAndEx(2);
		            UpdateVm();   
	            }
            };
            Tog1.DelOnTog = (bool IsOn) => {
	            if (IsOn) {
		            type.Value = Tog1.Index;
		            // UiCenter is asked for list 1 each time Tog1 turns on; UpdateVm asks again
		            // only if tempScrolls[0] is still empty.
		            UiCenter.Instance.ShowFriCoinLogDateAndFri(1);
		            UpdateVm();
	            }
            };
            Tog2.DelOnTog = (bool IsOn) =>
            {
                if (IsOn) {
	                type.Value = Tog2.Index;
	                UiCenter.Instance.ShowFriCoinLogDateAndFri(2);
	                UpdateVm();
                }
            };
        }
		public void UpdateVm()
		{
            var view = UIKit.GetPanel<UiFriCoinLog>();
            // TogGroup stays visible for the income tab (-1) and the initial 0, and is hidden for
            // -2 and -3.
            view.TogGroup.gameObject.SetActive(typeTog.Value >= -1);
            // Maps the tab to a tempTog slot: -1 passes -1, which matches no slot and hides them
            // all; -2 shows slot 0; -3 shows slot 1.
            switch (typeTog.Value) {
                case -1:
                UpdateUpShow(-1);
                break;
                case -2:
                UpdateUpShow(0);
                break;
                case -3:
                UpdateUpShow(1);
                break;
            }

            // The two lists only belong to the income tab; any other tab hides every scroll.
            if (typeTog.Value == -1) {
                switch (type.Value) {
	                case 1:
		                view.Txt02.text = "友谊金币";
		                view.TxtDate.color = new Color32(74,121,161,255);
		                view.TxtFri.color = new Color32(175, 175, 175, 255);
		                // Loads list 1 through UiCenter when its slot is empty; Unity's == on an
		                // Object also treats a destroyed object as null.
		                if (view.tempScrolls[0]== null) { 
			                UiCenter.Instance.ShowFriCoinLogDateAndFri(1);
		                }

		                break;
	                case 2:
		                view.Txt02.text = "累计金币";
		                view.TxtDate.color =new Color32(175, 175, 175, 255);
		                view.TxtFri.color = new Color32(74, 121, 161, 255);
		                if (view.tempScrolls[1]== null) { 
			                UiCenter.Instance.ShowFriCoinLogDateAndFri(2);
		                }
		                break;
                }
                // Shows only the scroll matching type: type 2 activates tempScrolls[1] and
                // deactivates tempScrolls[0].
                for (var i = 0; i < view.tempScrolls.Count; i++) {
	                if (view.tempScrolls[i]) {
		                view.tempScrolls[i].gameObject.SetActive(type.Value ==i+1);
	                }
                }
            }
            else {
	            for (var i = 0; i < view.tempScrolls.Count; i++) {
		            if (view.tempScrolls[i]) {
			            view.tempScrolls[i].gameObject.SetActive(false);
		            }
	            }
            }
        }
        /// <summary>
        /// Activates only tempTog[index]; an index outside the list, such as -1, deactivates every
        /// entry.
        /// </summary>
        public void UpdateUpShow(int index)
        {
            var  view= UIKit.GetPanel<UiFriCoinLog>();
            for (var i = 0; i < view.tempTog.Count; i++)
            {
                if (view.tempTog[i])
                {
                    view.tempTog[i].gameObject.SetActive(i == index);
                }
            }
        }
	}
}
