/*
 * Shows a text tip with a title, body text, one button and that button's caption, all bound to the
 * shared VmTxtTip in OnInit. Every text and the button command come from the view model, so the
 * same panel serves different explanations depending on what was written into VmTxtTip.
 */
using UnityEngine;
using UnityEngine.UI;
using QFramework;
using CL;
using TMPro;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;

namespace QFramework.Example
{
	public class UiTxtTipData : UIPanelData
	{
	}

	/// <summary>
	/// Text tip with a title and one button (channel and visit explanations), filled by VmTxtTip.InitTxtTip.
	/// </summary>
	public class UiTxtTip : UIPanel
	{
		public const string Name = "UiTxtTip";

		[SerializeField] public TextMeshProUGUI TxtTitle;
		[SerializeField] public Text TxtTip;
		[SerializeField] public Button BtnOK;
		[SerializeField] public Text TxtBtn;

		private UiTxtTipData mPrivateData = null;
		private BindingSet<UiTxtTip, VmTxtTip> bindingSet;

		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}

		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiTxtTipData ?? new UiTxtTipData();
			bindingSet = this.CreateBindingSet<UiTxtTip, VmTxtTip>(VmCenter.GetVm<VmTxtTip>());
			bindingSet.Bind(TxtTitle).For(v => v.text).To(vm => vm.TxtTitle.Value);
			bindingSet.Bind(TxtTip).For(v => v.text).To(vm => vm.TxtTip.Value);
			// The caption is bound separately from the button, so each tip can label the button
			// differently.
			bindingSet.Bind(TxtBtn).For(v => v.text).To(vm => vm.TxtBtn.Value);
			bindingSet.Bind(BtnOK).For(v => v.onClick).To(vm => vm.BtnOK.OnBtn);
			// The click command and the enabled state both track the view model's BtnOK, so the
			// view model can block repeated taps.
			bindingSet.Bind(BtnOK).For(v => v.interactable).To(vm => vm.BtnOK.Interactable.Value);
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
			// Only the data is cleared, which also nulls the base mUIData through the setter.
			mData = null;
		}

		public UiTxtTipData Data
		{
			get { return mData; }
		}

		UiTxtTipData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiTxtTipData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
