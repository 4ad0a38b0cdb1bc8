using UnityEngine;
using QFramework;
using UnityEngine.UI;
using CL;
using DG.Tweening;
using Spine.Unity;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;

namespace QFramework.Example
{
	public class UiDemoShopViewData : UIPanelData
	{
	}
	public class UiDemoShopView : UIPanel
	{		
		public const string Name = "UiDemoShopView";
		
		[SerializeField] public CUiList ScrollView;
		
		BindingSet<UiDemoShopView, VmDemoShopView> bindingSet;
		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiDemoShopViewData ?? new UiDemoShopViewData();
			bindingSet = this.CreateBindingSet<UiDemoShopView, VmDemoShopView>(VmCenter.GetVm<VmDemoShopView>());
			bindingSet.Bind(ScrollView).For(v => v.ListVm).To(vm => vm.mList.Value);
			bindingSet.Build();
		}
		
		protected override void OnOpen(IUIData uiData = null)
		{
			TypeEventSystem.Send(new EventUnderUi() { show = true });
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
			ScrollView = null;
			
			mData = null;
		}
		
		public UiDemoShopViewData Data
		{
			get
			{
				return mData;
			}
		}
		
		UiDemoShopViewData mPrivateData = null;

		UiDemoShopViewData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiDemoShopViewData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
