/*
 * Builds the close-and-watch panel by binding its two buttons once, in OnInit, to the
 * VmMillionaire returned by VmCenter.GetVm. The view model handles both clicks, and the panel only
 * mirrors the watch button's interactable flag. Panel data lives in a lazily created private field
 * that is also copied into the base mUIData.
 */
using QFramework.Example;
using UnityEngine;
using UnityEngine.UI;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using QFramework;

namespace QFramework.Example
{
	public class UiMillionaire : UIPanel
	{
		public const string Name = "UiMillionaire";
		
		[SerializeField]
		public Button BtnClose;
		[SerializeField]
		public Button BtnWatch;
		
		private UiMillionaireData mPrivateData = null;

		private BindingSet<UiMillionaire, VmMillionaire> bindingSet;

		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiMillionaireData ?? new UiMillionaireData();
			// please add init code here
			bindingSet = this.CreateBindingSet<UiMillionaire, VmMillionaire>(VmCenter.GetVm<VmMillionaire>());
			bindingSet.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
			bindingSet.Bind(BtnWatch).For(v => v.interactable).To(vm => vm.BtnWatch.Interactable.Value);
			bindingSet.Bind(BtnWatch).For(v => v.onClick).To(vm => vm.BtnWatch.OnBtn);
			bindingSet.Build();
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
		
		protected override void ClearUIComponents()
		{
			BtnClose = null;
			BtnWatch = null;
			
			mData = null;
		}
		
		public UiMillionaireData Data
		{
			get
			{
				return mData;
			}
		}
		
		UiMillionaireData mData
		{
			get
			{
				// After ClearUIComponents sets mData to null, the next read creates a new empty
				// data object, so Data never returns null.
				return mPrivateData ?? (mPrivateData = new UiMillionaireData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
