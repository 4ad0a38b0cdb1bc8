/*
 * Collects a real name and ID number for identity verification by binding an explanatory text, two
 * inputs and the apply button to VmMyAuthen in OnInit. Input text reaches the view model when
 * editing ends. Clicking apply runs the view model's handler, which stores both values and starts
 * a withdrawal. The explanatory text is filled by VmMyAuthen.UpdateVm.
 */
using QFramework.Example;
using UnityEngine;
using UnityEngine.UI;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using QFramework;

namespace QFramework.Example
{
	public class UiMyAuthenData : UIPanelData
	{
		
	}
	public class UiMyAuthen : UIPanel
	{
		public const string Name = "UiMyAuthen";

		[SerializeField] public Button BtnBack;
		[SerializeField] public InputField InputNameField;
		[SerializeField] public Text TxtContent;
		public InputField InputIDNumField;
		[SerializeField] public Button BtnApply;
		
		
		private UiMyAuthenData mPrivateData = null;
		
		private BindingSet<UiMyAuthen, VmMyAuthen> bsMyAuthen;
		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiMyAuthenData ?? new UiMyAuthenData();
			// please add init code here
			bsMyAuthen = this.CreateBindingSet<UiMyAuthen, VmMyAuthen>(VmCenter.GetVm<VmMyAuthen>());
			// TxtContent only displays text that the view model sets; the user does not edit it.
			bsMyAuthen.Bind(TxtContent).For(v=>v.text).To(vm => vm.TxtContent.Value);
			// Name and ID number are written to the view model when onEndEdit fires, and the apply
			// handler reads those stored values.
			bsMyAuthen.Bind(InputNameField).For(v=>v.text, v=>v.onEndEdit).To(vm => vm.TxtName.Value);
			bsMyAuthen.Bind(InputIDNumField).For(v => v.text, v => v.onEndEdit).To(vm => vm.TxtIDNum.Value);
			bsMyAuthen.Bind(BtnApply).For(v => v.interactable).To(vm => vm.BtnApply.Interactable.Value);
			bsMyAuthen.Bind(BtnApply).For(v => v.onClick).To(vm => vm.BtnApply.OnBtn);
			bsMyAuthen.Build();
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
			BtnBack = null;
			InputNameField = null;
			TxtContent = null;
			BtnApply = null;
			
			mData = null;
		}
		
		public UiMyAuthenData Data
		{
			get
			{
				return mData;
			}
		}
		
		UiMyAuthenData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiMyAuthenData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
