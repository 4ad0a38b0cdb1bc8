/*
 * Declares the serialized buttons and lifecycle hooks of the first explanation panel. OnInit binds
 * each button to the view-model returned by VmCenter.GetVm. The panel data is kept in mPrivateData
 * behind the mData property, whose setter also writes the base mUIData. ClearUIComponents nulls
 * both buttons and the data.
 */
using UnityEngine;
using UnityEngine.UI;
using Loxodon.Framework.Binding;

namespace QFramework.Example
{
	public partial class UiExlporeViewExplainOne
	{
		public const string Name = "UiExlporeViewExplainOne";
		
		[SerializeField]
		public UnityEngine.UI.Button BtnClose;
		[SerializeField]
		public UnityEngine.UI.Button BtnOK;
		
		private UiExlporeViewExplainOneData mPrivateData = null;

		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}
		
		protected override void OnInit(IUIData uiData = null)
		{
			// A null uiData, or one of another type, yields a fresh default data object.
			mData = uiData as UiExlporeViewExplainOneData ?? new UiExlporeViewExplainOneData();
	bsExlporeViewExplainOne = this.CreateBindingSet<UiExlporeViewExplainOne, VmExlporeViewExplainOne>(VmCenter.GetVm<VmExlporeViewExplainOne>());
	bsExlporeViewExplainOne.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
	bsExlporeViewExplainOne.Bind(BtnOK).For(v => v.onClick).To(vm => vm.BtnOK.OnBtn);
	bsExlporeViewExplainOne.Bind(BtnOK).For(v => v.interactable).To(vm => vm.BtnOK.Interactable.Value);
	// Build comes after every Bind call so that all three bindings declared above take effect
	// together.
	bsExlporeViewExplainOne.Build();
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
		
		public UiExlporeViewExplainOneData Data
		{
			get
			{
				return mData;
			}
		}

		private UiExlporeViewExplainOneData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiExlporeViewExplainOneData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
