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
	public class UiDiamondDetailData : UIPanelData
	{
	}
	public class UiDiamondDetail : UIPanel
    {
        public UnityEngine.UI.Button BtnBack;
        public CL.CUiList mList;

        public const string Name = "UiDiamondDetail";

        BindingSet<UiDiamondDetail, VmDiamondDetail> bindingSet;
        protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiDiamondDetailData ?? new UiDiamondDetailData();
			bindingSet = this.CreateBindingSet<UiDiamondDetail, VmDiamondDetail>(VmCenter.GetVm<VmDiamondDetail>());
			bindingSet.Bind(BtnBack).For(v => v.onClick).To(vm => vm.BtnBack.OnBtn);
			bindingSet.Bind(mList).For(v => v.ListVm).To(vm => vm.mList.Value);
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
			mData = null;
		}
		
		public UiDiamondDetailData Data
		{
			get
			{
				return mData;
			}
		}
		
		UiDiamondDetailData mPrivateData = null;

		UiDiamondDetailData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiDiamondDetailData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
