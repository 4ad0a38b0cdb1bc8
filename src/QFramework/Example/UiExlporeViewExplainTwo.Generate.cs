/*
 * Declares the second explanation panel's serialized buttons and lifecycle hooks. OnInit binds
 * both buttons to VmExlporeViewExplainTwo from VmCenter, with BtnOK bound twice: for clicks and
 * for interactable. The data lives in mPrivateData behind mData, mirrored into the base mUIData.
 */
using UnityEngine;
using UnityEngine.UI;
using Loxodon.Framework.Binding;

namespace QFramework.Example
{
	public partial class UiExlporeViewExplainTwo
	{
		public const string Name = "UiExlporeViewExplainTwo";
		
		[SerializeField]
		public UnityEngine.UI.Button BtnClose;
		[SerializeField]
		public UnityEngine.UI.Button BtnOK;
		
		private UiExlporeViewExplainTwoData mPrivateData = null;

		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}
		
		protected override void OnInit(IUIData uiData = null)
		{
			// When uiData is null or not of this panel's data type, a new default object is used.
			mData = uiData as UiExlporeViewExplainTwoData ?? new UiExlporeViewExplainTwoData();
	bsExlporeViewExplainTwo = this.CreateBindingSet<UiExlporeViewExplainTwo, VmExlporeViewExplainTwo>(VmCenter.GetVm<VmExlporeViewExplainTwo>());
	bsExlporeViewExplainTwo.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
	bsExlporeViewExplainTwo.Bind(BtnOK).For(v => v.onClick).To(vm => vm.BtnOK.OnBtn);
	bsExlporeViewExplainTwo.Bind(BtnOK).For(v => v.interactable).To(vm => vm.BtnOK.Interactable.Value);
	bsExlporeViewExplainTwo.Build();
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
			
			mData = null;
		}
		
		public UiExlporeViewExplainTwoData Data
		{
			get
			{
				return mData;
			}
		}

		private UiExlporeViewExplainTwoData mData
		{
			get
			{
				// The getter is lazy, so Data never returns null, even after ClearUIComponents has
				// nulled the field.
				return mPrivateData ?? (mPrivateData = new UiExlporeViewExplainTwoData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
