/*
 * Unity panel for the help center. It binds a hot list and a category list to VmMyHelpCenter,
 * binds a customer-service button, and binds four toggles to the view model's toggles in both
 * directions. Init also calls LoginCustomerService on the Android bridge with the current user id.
 * The remaining lifecycle hooks are empty.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using Loxodon.Framework.Views;
using System.Linq.Expressions;
using Loxodon.Framework.Contexts;
using Loxodon.Framework.Binding.Proxy;
using Loxodon.Framework.Binding.Enums;
using Loxodon.Framework.Commands;
using Loxodon.Framework.Localizations;
using Loxodon.Framework.Localizations.Tables.Sources;
using Loxodon.Framework.Services;



using QFramework;
using QAssetBundle;

namespace QFramework.Example
{
	using CL;
	//mono  type:UiMyHelpCenter Name:UiMyHelpCenter
	public class UiMyHelpCenter : UIPanel
	{
		
		/// <summary>
		/// 全局唯一的面板名字
		/// </summary>
		public const string Name = "UiMyHelpCenter";
		
		//the mono ui compoents
		[SerializeField] public Button Button;
		public CUiList hotList;public CUiList otherList;public Button BtnCustomService;public List<Toggle> togs;

		private BindingSet<UiMyHelpCenter, VmMyHelpCenter> bsMyHelpCenter;
		
		protected override void ProcessMsg (int eventId, QMsg msg)
		{
		}
		
		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiMyHelpCenterData ?? new UiMyHelpCenterData();

			// The view model is the shared instance from VmCenter, whose toggles already load
			// category lists when switched on.
			bsMyHelpCenter = this.CreateBindingSet<UiMyHelpCenter, VmMyHelpCenter>(VmCenter.GetVm<VmMyHelpCenter>());
			bsMyHelpCenter.Bind(hotList).For(v => v.ListVm).To(vm => vm.mHotList.Value);
			bsMyHelpCenter.Bind(otherList).For(v => v.ListVm).To(vm => vm.mOtherList.Value);
			bsMyHelpCenter.Bind(BtnCustomService).For(v => v.interactable).To(vm => vm.BtnCustomService.Interactable.Value);
			bsMyHelpCenter.Bind(BtnCustomService).For(v => v.onClick).To(vm => vm.BtnCustomService.OnBtn);
			// togs must hold at least four toggles, one for each entry in VmTogs. Indices 0 to 3
			// select the categories that VmMyHelpCenter.InitVm wires.
			for (int i = 0; i < 4; i++)
			{
				bsMyHelpCenter.Bind(togs[i]).For(v => v.onValueChanged).To(vm => vm.VmTogs[i].OnTog);
				// Two-way binding: onValueChanged writes isOn back into the view model's
				// Interactable flag, and changes to that flag move the toggle.
				bsMyHelpCenter.Bind(togs[i]).For(v => v.isOn, v => v.onValueChanged).To(vm => vm.VmTogs[i].Interactable.Value).TwoWay();
			}
			bsMyHelpCenter.Build();


			// This runs on every init, after the bindings are built, using DataMng.UserID.
			MonoSingleton<BridgeAndroid>.Instance.LoginCustomerService(DataMng.UserID);
		}
		
		protected override void OnOpen(IUIData uiData = null)
		{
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
		
		/// <summary>
		/// Only Button and the data are cleared here; the list, service button and toggle
		/// references are left as they are.
		/// </summary>
		protected override void ClearUIComponents()
		{	
			//auto generate by QFramework
			Button = null;
			
			mData = null;
		}
		
		public UiMyHelpCenterData Data
		{
			get
			{
				return mData;
			}
		}
		
		UiMyHelpCenterData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiMyHelpCenterData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}

		private UiMyHelpCenterData mPrivateData = null;
	}
}
