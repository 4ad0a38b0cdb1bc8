/*
 * Builds the personal centre page. OnInit wraps the panel data and binds the head icon, four text
 * fields and nine buttons to the view model from VmCenter, then applies them with Build. Two of
 * the buttons, wallet and bind, are also shown or hidden by view model flags, so whether they
 * appear is decided outside this panel. Every click goes to the matching OnBtn in the view model;
 * the lifecycle overrides are empty. ClearUIComponents releases all serialized references and the
 * data.
 */
using UnityEngine;
using UnityEngine.UI;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using CL;
using QFramework;

namespace QFramework.Example
{
	public class UiMyViewData : UIPanelData
	{
	}

	/// <summary>
	/// Personal centre page, bound to the shared VmMyView. ScrollRect holds the page's entries
	/// and is laid out again when the bind entry goes away.
	/// </summary>
	public class UiMyView : UIPanel
	{
		public const string Name = "UiMyView";

		[SerializeField]
		public AsyncSpriteLoader HeadIcon;
		[SerializeField]
		public Text TxtName;
		[SerializeField]
		public Text TxtId;
		[SerializeField]
		public Text TxtLevel;
		/// <summary>
		/// This is a plain Transform, not a ScrollRect component, and OnInit binds nothing to it.
		/// </summary>
		[SerializeField]
		public Transform ScrollRect;
		[SerializeField]
		public Text TxtMyCash;
		[SerializeField]
		public Button BtnWallet;
		[SerializeField]
		public Button BtnEarnings;
		[SerializeField]
		public Button BtnLevel;
		[SerializeField]
		public Button BtnInviter;
		[SerializeField]
		public Button BtnBind;
		[SerializeField]
		public Button BtnInviteCode;
		[SerializeField]
		public Button BtnInviteFriend;
		[SerializeField]
		public Button BtnHelp;
		[SerializeField]
		public Button BtnSetting;

		private UiMyViewData mPrivateData = null;
		private BindingSet<UiMyView, VmMyView> bindingSet;

		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}

		protected override void OnInit(IUIData uiData = null)
		{
			// A null uiData or one of another type falls back to a new empty UiMyViewData.
			mData = uiData as UiMyViewData ?? new UiMyViewData();
			bindingSet = this.CreateBindingSet<UiMyView, VmMyView>(VmCenter.GetVm<VmMyView>());
			// The icon is set from a sprite name supplied by the view model, so it reloads when
			// that name changes.
			bindingSet.Bind(HeadIcon).For(v => v.SpriteName).To(vm => vm.HeadIcon.Value);
			bindingSet.Bind(TxtName).For(v => v.text).To(vm => vm.TxtName.Value);
			bindingSet.Bind(TxtId).For(v => v.text).To(vm => vm.TxtId.Value);
			bindingSet.Bind(TxtLevel).For(v => v.text).To(vm => vm.TxtLevel.Value);
			bindingSet.Bind(TxtMyCash).For(v => v.text).To(vm => vm.TxtMyCash.Value);
			// Visibility and interactability are separate bindings: IsShowWallet hides the whole
			// button, while Interactable only greys it out.
			bindingSet.Bind(BtnWallet.gameObject).For(v => v.activeSelf).To(vm => vm.IsShowWallet.Value);
			bindingSet.Bind(BtnWallet).For(v => v.interactable).To(vm => vm.BtnWallet.Interactable.Value);
			// Clicks are forwarded to the view model's OnBtn; the panel itself takes no action on
			// them.
			bindingSet.Bind(BtnWallet).For(v => v.onClick).To(vm => vm.BtnWallet.OnBtn);
			bindingSet.Bind(BtnEarnings).For(v => v.interactable).To(vm => vm.BtnEarnings.Interactable.Value);
			bindingSet.Bind(BtnEarnings).For(v => v.onClick).To(vm => vm.BtnEarnings.OnBtn);
			bindingSet.Bind(BtnLevel).For(v => v.interactable).To(vm => vm.BtnLevel.Interactable.Value);
			bindingSet.Bind(BtnLevel).For(v => v.onClick).To(vm => vm.BtnLevel.OnBtn);
			bindingSet.Bind(BtnInviter).For(v => v.interactable).To(vm => vm.BtnInviter.Interactable.Value);
			bindingSet.Bind(BtnInviter).For(v => v.onClick).To(vm => vm.BtnInviter.OnBtn);
			// IsShowBtnBind decides whether the bind entry appears at all; when it is false the
			// button cannot be pressed whatever its interactable value.
			bindingSet.Bind(BtnBind.gameObject).For(v => v.activeSelf).To(vm => vm.IsShowBtnBind.Value);
			bindingSet.Bind(BtnBind).For(v => v.interactable).To(vm => vm.BtnBind.Interactable.Value);
			bindingSet.Bind(BtnBind).For(v => v.onClick).To(vm => vm.BtnBind.OnBtn);
			bindingSet.Bind(BtnInviteCode).For(v => v.interactable).To(vm => vm.BtnInviteCode.Interactable.Value);
			bindingSet.Bind(BtnInviteCode).For(v => v.onClick).To(vm => vm.BtnInviteCode.OnBtn);
			bindingSet.Bind(BtnInviteFriend).For(v => v.interactable).To(vm => vm.BtnInviteFriend.Interactable.Value);
			bindingSet.Bind(BtnInviteFriend).For(v => v.onClick).To(vm => vm.BtnInviteFriend.OnBtn);
			bindingSet.Bind(BtnHelp).For(v => v.interactable).To(vm => vm.BtnHelp.Interactable.Value);
			bindingSet.Bind(BtnHelp).For(v => v.onClick).To(vm => vm.BtnHelp.OnBtn);
			bindingSet.Bind(BtnSetting).For(v => v.interactable).To(vm => vm.BtnSetting.Interactable.Value);
			bindingSet.Bind(BtnSetting).For(v => v.onClick).To(vm => vm.BtnSetting.OnBtn);
			// Every binding above takes effect from this call; adding a Bind after it would need
			// another Build.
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
			HeadIcon = null;
			TxtName = null;
			TxtId = null;
			TxtLevel = null;
			ScrollRect = null;
			TxtMyCash = null;
			BtnWallet = null;
			BtnEarnings = null;
			BtnLevel = null;
			BtnInviter = null;
			BtnBind = null;
			BtnInviteCode = null;
			BtnInviteFriend = null;
			BtnHelp = null;
			BtnSetting = null;
			// Goes through the mData setter, so mUIData is set to null as well.
			mData = null;
		}

		public UiMyViewData Data
		{
			get { return mData; }
		}

		UiMyViewData mData
		{
			get
			{
				// Lazily creates data on the next read and stores it only in mPrivateData, so Data
				// never returns null.
				return mPrivateData ?? (mPrivateData = new UiMyViewData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
