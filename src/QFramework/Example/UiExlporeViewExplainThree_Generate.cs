/*
 * Declares the third explanation panel's serialized buttons and lifecycle hooks. OnInit binds
 * close and OK clicks, plus OK's interactable state, to the VmExlporeViewExplainThree model from
 * VmCenter. The data sits in mPrivateData behind mData, whose setter also writes the base mUIData.
 */
using UnityEngine;
using UnityEngine.UI;
using Loxodon.Framework.Binding;

namespace QFramework.Example
{
	public partial class UiExlporeViewExplainThree
	{
		public const string Name = "UiExlporeViewExplainThree";
		
		[SerializeField]
		public UnityEngine.UI.Button BtnClose;
		[SerializeField]
		public UnityEngine.UI.Button BtnOK;
		
		private UiExlporeViewExplainThreeData mPrivateData = null;

		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}
		
		protected override void OnInit(IUIData uiData = null)
		{
			// A null or mistyped uiData falls back to a new empty data object.
			mData = uiData as UiExlporeViewExplainThreeData ?? new UiExlporeViewExplainThreeData();
	bsExlporeViewExplainThree = this.CreateBindingSet<UiExlporeViewExplainThree, VmExlporeViewExplainThree>(VmCenter.GetVm<VmExlporeViewExplainThree>());
	bsExlporeViewExplainThree.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
	bsExlporeViewExplainThree.Bind(BtnOK).For(v => v.onClick).To(vm => vm.BtnOK.OnBtn);
	bsExlporeViewExplainThree.Bind(BtnOK).For(v => v.interactable).To(vm => vm.BtnOK.Interactable.Value);
	bsExlporeViewExplainThree.Build();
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
			BtnOK = null;
			
			// Setting mData to null also clears mPrivateData, so a later read of Data builds a new
			// empty object instead of returning null.
			mData = null;
		}
		
		public UiExlporeViewExplainThreeData Data
		{
			get
			{
				return mData;
			}
		}

		private UiExlporeViewExplainThreeData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiExlporeViewExplainThreeData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
