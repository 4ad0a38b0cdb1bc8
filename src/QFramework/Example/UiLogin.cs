/*
 * Login panel that binds its buttons and consent toggle to the view model from VmCenter once, in
 * OnInit. Each button's click goes to the model's OnBtn, and its enabled state comes from the
 * model. The panel itself runs no login logic, and ClearUIComponents only drops the widget
 * references and the data.
 */
using UnityEngine;
using UnityEngine.UI;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;

namespace QFramework.Example
{
	public class UiLoginData : UIPanelData
	{
	}

	/// <summary>
	/// Login screen (VmLogin.ShowLogin): WeChat, phone and guest login, and the consent toggle.
	/// </summary>
	public class UiLogin : UIPanel
	{
		public const string Name = "UiLogin";

		[SerializeField] public Button BtnLogin;
		[SerializeField] public Button BtnPhone;
		[SerializeField] public Button BtnAndroidPhone;
		[SerializeField] public Button BtnTourist;
		[SerializeField] public Toggle TogAgree;
		[SerializeField] public Button BtnService;
		[SerializeField] public Button BtnPrivacy;

		private UiLoginData mPrivateData = null;
		private BindingSet<UiLogin, VmLogin> bindingSet;

		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}

		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiLoginData ?? new UiLoginData();
			// global:: resolves VmCenter from the root namespace.
			bindingSet = this.CreateBindingSet<UiLogin, VmLogin>(global::VmCenter.GetVm<VmLogin>());
			bindingSet.Bind(BtnLogin).For(v => v.onClick).To(vm => vm.BtnLogin.OnBtn);
			bindingSet.Bind(BtnLogin).For(v => v.interactable).To(vm => vm.BtnLogin.Interactable.Value);
			// Each login route has its own visibility flag: WechatShow for BtnLogin, IosShow for
			// BtnPhone and AndShow for BtnAndroidPhone, so the model picks which routes appear.
			// BtnTourist and the service and privacy buttons have no visibility binding here.
			bindingSet.Bind(BtnLogin.gameObject).For(v => v.activeSelf).To(vm => vm.WechatShow.Value);
			bindingSet.Bind(BtnPhone).For(v => v.onClick).To(vm => vm.BtnPhone.OnBtn);
			bindingSet.Bind(BtnPhone).For(v => v.interactable).To(vm => vm.BtnPhone.Interactable.Value);
			bindingSet.Bind(BtnPhone.gameObject).For(v => v.activeSelf).To(vm => vm.IosShow.Value);
			bindingSet.Bind(BtnAndroidPhone).For(v => v.onClick).To(vm => vm.BtnAndroidPhone.OnBtn);
			bindingSet.Bind(BtnAndroidPhone).For(v => v.interactable).To(vm => vm.BtnAndroidPhone.Interactable.Value);
			bindingSet.Bind(BtnAndroidPhone.gameObject).For(v => v.activeSelf).To(vm => vm.AndShow.Value);
			bindingSet.Bind(BtnTourist).For(v => v.onClick).To(vm => vm.BtnTourist.OnBtn);
			bindingSet.Bind(BtnTourist).For(v => v.interactable).To(vm => vm.BtnTourist.Interactable.Value);
			bindingSet.Bind(BtnService).For(v => v.onClick).To(vm => vm.BtnService.OnBtn);
			bindingSet.Bind(BtnService).For(v => v.interactable).To(vm => vm.BtnService.Interactable.Value);
			bindingSet.Bind(BtnPrivacy).For(v => v.onClick).To(vm => vm.BtnPrivacy.OnBtn);
			bindingSet.Bind(BtnPrivacy).For(v => v.interactable).To(vm => vm.BtnPrivacy.Interactable.Value);
			// onValueChanged is the trigger that writes a user tap back to UserAgree, while a
			// change to UserAgree in the model sets isOn. The view does no consent check itself;
			// it only mirrors the value.
			bindingSet.Bind(TogAgree).For(v => v.isOn, v => v.onValueChanged).To(vm => vm.UserAgree.Value).TwoWay();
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
			BtnLogin = null;
			BtnPhone = null;
			BtnAndroidPhone = null;
			BtnTourist = null;
			TogAgree = null;
			BtnService = null;
			BtnPrivacy = null;
			mData = null;
		}

		public UiLoginData Data
		{
			get { return mData; }
		}

		UiLoginData mData
		{
			get { return mPrivateData ?? (mPrivateData = new UiLoginData()); }
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
