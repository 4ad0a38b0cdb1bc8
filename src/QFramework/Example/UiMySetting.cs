/*
 * Builds the settings page. OnInit wraps the panel data, binds a head icon loader, four text
 * fields and five buttons to the view model from VmCenter, and applies them with Build. Each
 * button's interactable state and click handler come from its own entry in the view model, so
 * enabling, disabling and every action, logout included, are decided there. ClearUIComponents
 * releases all ten serialized references and the data.
 */
using UnityEngine;
using UnityEngine.UI;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using CL;
using QFramework;

namespace QFramework.Example
{
	public class UiMySettingData : UIPanelData
	{
	}

	/// <summary>
	/// My settings page, bound to the shared VmMySetting.
	/// </summary>
	public class UiMySetting : UIPanel
	{
		/// <summary>
		/// Holds the same string as the class name.
		/// </summary>
		public const string Name = "UiMySetting";

		[SerializeField]
		public AsyncSpriteLoader HeadIcon;
		[SerializeField]
		public Text TxtName;
		[SerializeField]
		public Text TxtId;
		[SerializeField]
		public Text TxtMobile;
		[SerializeField]
		public Text TxtVersion;
		[SerializeField]
		public Button BtnSocial;
		[SerializeField]
		public Button BtnService;
		[SerializeField]
		public Button BtnPrivacy;
		[SerializeField]
		public Button BtnCancel;
		[SerializeField]
		public Button BtnLogout;

		private UiMySettingData mPrivateData = null;
		private BindingSet<UiMySetting, VmMySetting> bindingSet;

		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}

		protected override void OnInit(IUIData uiData = null)
		{
			// A null or mismatched uiData gives a fresh empty UiMySettingData.
			mData = uiData as UiMySettingData ?? new UiMySettingData();
			bindingSet = this.CreateBindingSet<UiMySetting, VmMySetting>(VmCenter.GetVm<VmMySetting>());
			// The head icon is set from a sprite name supplied by the view model, not from a
			// sprite object.
			bindingSet.Bind(HeadIcon).For(v => v.SpriteName).To(vm => vm.HeadIcon.Value);
			bindingSet.Bind(TxtName).For(v => v.text).To(vm => vm.TxtName.Value);
			bindingSet.Bind(TxtId).For(v => v.text).To(vm => vm.TxtId.Value);
			bindingSet.Bind(TxtMobile).For(v => v.text).To(vm => vm.TxtMobile.Value);
			bindingSet.Bind(TxtVersion).For(v => v.text).To(vm => vm.TxtVersion.Value);
			// Each of the five buttons gets two bindings: interactable from its Interactable value
			// and onClick to its OnBtn.
			bindingSet.Bind(BtnSocial).For(v => v.interactable).To(vm => vm.BtnSocial.Interactable.Value);
			bindingSet.Bind(BtnSocial).For(v => v.onClick).To(vm => vm.BtnSocial.OnBtn);
			bindingSet.Bind(BtnService).For(v => v.interactable).To(vm => vm.BtnService.Interactable.Value);
			bindingSet.Bind(BtnService).For(v => v.onClick).To(vm => vm.BtnService.OnBtn);
			bindingSet.Bind(BtnPrivacy).For(v => v.interactable).To(vm => vm.BtnPrivacy.Interactable.Value);
			bindingSet.Bind(BtnPrivacy).For(v => v.onClick).To(vm => vm.BtnPrivacy.OnBtn);
			bindingSet.Bind(BtnCancel).For(v => v.interactable).To(vm => vm.BtnCancel.Interactable.Value);
			bindingSet.Bind(BtnCancel).For(v => v.onClick).To(vm => vm.BtnCancel.OnBtn);
			bindingSet.Bind(BtnLogout).For(v => v.interactable).To(vm => vm.BtnLogout.Interactable.Value);
			bindingSet.Bind(BtnLogout).For(v => v.onClick).To(vm => vm.BtnLogout.OnBtn);
			// None of the bindings above are active until this Build call.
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
			TxtMobile = null;
			TxtVersion = null;
			BtnSocial = null;
			BtnService = null;
			BtnPrivacy = null;
			BtnCancel = null;
			BtnLogout = null;
			// Setting mData to null through the setter also clears mUIData.
			mData = null;
		}

		public UiMySettingData Data
		{
			get { return mData; }
		}

		UiMySettingData mData
		{
			get
			{
				// The next read after a clear creates new data, which is stored only in
				// mPrivateData.
				return mPrivateData ?? (mPrivateData = new UiMySettingData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
