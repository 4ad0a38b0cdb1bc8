/*
 * Shows the terms consent pop-up with close, service, privacy, disagree and agree buttons, and
 * binds each button's click and enabled state in OnInit to the matching part of the shared
 * VmUserAgree. OnOpen turns three of those buttons back on each time the pop-up opens, and the
 * remaining hooks are empty.
 */
using UnityEngine;
using UnityEngine.UI;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using QFramework;

namespace QFramework.Example
{
	public class UiUserAgreeData : UIPanelData
	{
	}

	/// <summary>
	/// Terms consent pop-up of the login screen, bound to the shared VmUserAgree.
	/// </summary>
	public class UiUserAgree : UIPanel
	{
		public const string Name = "UiUserAgree";

		[SerializeField]
		public Button BtnClose;
		[SerializeField]
		public Button BtnService;
		[SerializeField]
		public Button BtnPrivacy;
		[SerializeField]
		public Button BtnDisAgree;
		[SerializeField]
		public Button BtnAgree;

		private UiUserAgreeData mPrivateData = null;
		private BindingSet<UiUserAgree, VmUserAgree> bindingSet;

		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}

		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiUserAgreeData ?? new UiUserAgreeData();
			bindingSet = this.CreateBindingSet<UiUserAgree, VmUserAgree>(VmCenter.GetVm<VmUserAgree>());
			// Every button gets both bindings, so the view model can disable any of them while its
			// command runs.
			bindingSet.Bind(BtnClose).For(v => v.interactable).To(vm => vm.BtnClose.Interactable.Value);
			bindingSet.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
			bindingSet.Bind(BtnService).For(v => v.interactable).To(vm => vm.BtnService.Interactable.Value);
			bindingSet.Bind(BtnService).For(v => v.onClick).To(vm => vm.BtnService.OnBtn);
			bindingSet.Bind(BtnPrivacy).For(v => v.interactable).To(vm => vm.BtnPrivacy.Interactable.Value);
			bindingSet.Bind(BtnPrivacy).For(v => v.onClick).To(vm => vm.BtnPrivacy.OnBtn);
			bindingSet.Bind(BtnDisAgree).For(v => v.interactable).To(vm => vm.BtnDisAgree.Interactable.Value);
			bindingSet.Bind(BtnDisAgree).For(v => v.onClick).To(vm => vm.BtnDisAgree.OnBtn);
			bindingSet.Bind(BtnAgree).For(v => v.interactable).To(vm => vm.BtnAgree.Interactable.Value);
			bindingSet.Bind(BtnAgree).For(v => v.onClick).To(vm => vm.BtnAgree.OnBtn);
			bindingSet.Build();
		}

		/// <summary>
		/// Each choice hides the pop-up after its button has disabled itself, so every open starts
		/// with the buttons enabled.
		/// </summary>
		protected override void OnOpen(IUIData uiData = null)
		{
			// Changes go through SetEnable on the view model, and the bound buttons follow.
			VmUserAgree vm = VmCenter.GetVm<VmUserAgree>();
			vm.BtnClose.SetEnable(true);
			vm.BtnDisAgree.SetEnable(true);
			// BtnService and BtnPrivacy are not reset here; they keep whatever enabled state the
			// view model last gave them.
			vm.BtnAgree.SetEnable(true);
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
			BtnService = null;
			BtnPrivacy = null;
			BtnDisAgree = null;
			BtnAgree = null;
			// Clearing mData also clears the base mUIData, and the button fields are dropped as
			// well.
			mData = null;
		}

		public UiUserAgreeData Data
		{
			get { return mData; }
		}

		UiUserAgreeData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiUserAgreeData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
