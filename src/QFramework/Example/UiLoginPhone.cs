/*
 * Phone login panel bound in OnInit to the view model from VmCenter: the phone and code inputs
 * two-way, and the hint texts and buttons one way. The panel's own MyTimer and mDelTime are bound
 * as well, so the model can switch the countdown on and off and receive its ticks.
 */
using UnityEngine;
using UnityEngine.UI;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using UnityEngine.Events;

namespace QFramework.Example
{
	public class UiLoginPhoneData : UIPanelData
	{
	}

	/// <summary>
	/// Phone and SMS-code login page; the resend countdown ticks VmLoginPhone.mDelUpdataTips once a second.
	/// </summary>
	public class UiLoginPhone : UIPanel
	{
		public const string Name = "UiLoginPhone";

		[SerializeField] public InputField InputPhone;
		[SerializeField] public InputField InputCode;
		[SerializeField] public Text TxtPhonePw;
		[SerializeField] public Text TxtPhonePwInput;
		[SerializeField] public Button BtnVerifyCode;
		[SerializeField] public Text TxtVerifyCode;
		[SerializeField] public Button BtnConfirmLogin;
		[SerializeField] public Button BtnResetPw;
		[SerializeField] public GameObject Tips;

		private UiLoginPhoneData mPrivateData = null;
		private BindingSet<UiLoginPhone, VmLoginPhone> bindingSet;

		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}

		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiLoginPhoneData ?? new UiLoginPhoneData();
			bindingSet = this.CreateBindingSet<UiLoginPhone, VmLoginPhone>(global::VmCenter.GetVm<VmLoginPhone>());
			// With onValueChanged as the trigger, every keystroke writes the field's text to the
			// model, and the model can also clear or fill the field.
			bindingSet.Bind(InputPhone).For(v => v.text, v => v.onValueChanged).To(vm => vm.TxtPhone.Value).TwoWay();
			bindingSet.Bind(InputCode).For(v => v.text, v => v.onValueChanged).To(vm => vm.TxtCode.Value).TwoWay();
			bindingSet.Bind(TxtPhonePw).For(v => v.text).To(vm => vm.TxtPhonePw.Value);
			bindingSet.Bind(TxtPhonePwInput).For(v => v.text).To(vm => vm.TxtPhonePwInput.Value);
			bindingSet.Bind(TxtVerifyCode).For(v => v.text).To(vm => vm.TxtVerifyCode.Value);
			bindingSet.Bind(BtnVerifyCode).For(v => v.onClick).To(vm => vm.BtnVerifyCode.OnBtn);
			bindingSet.Bind(BtnVerifyCode).For(v => v.interactable).To(vm => vm.BtnVerifyCode.Interactable.Value);
			bindingSet.Bind(BtnConfirmLogin).For(v => v.onClick).To(vm => vm.BtnConfirmLogin.OnBtn);
			bindingSet.Bind(BtnConfirmLogin).For(v => v.interactable).To(vm => vm.BtnConfirmLogin.Interactable.Value);
			bindingSet.Bind(BtnResetPw).For(v => v.onClick).To(vm => vm.BtnResetPw.OnBtn);
			bindingSet.Bind(Tips).For(v => v.activeSelf).To(vm => vm.IsShowTips.Value);
			// The panel binds to itself here: MyTimer and mDelTime are members of this class set
			// through the binding, not widgets.
			bindingSet.Bind(this).For(v => v.MyTimer).To(vm => vm.MyTimer.Value);
			bindingSet.Bind(this).For(v => v.mDelTime).To(vm => vm.mDelUpdataTips).TwoWay();
			bindingSet.Build();
		}

		/// <summary>
		/// It is created inline so that UpdateTiemr can invoke it even before any listener is
		/// attached.
		/// </summary>
		public UnityEvent mDelTime = new UnityEvent();

		public float MyTimer
		{
			// The getter always returns 0 and nothing is stored; only the setter matters, as a
			// start or stop signal.
			get { return 0; }
			set
			{
				// A positive value starts the one-second tick, zero or less stops it.
				if (value > 0)
				{
					// The IsInvoking check keeps a repeated positive value, such as 59 after 60,
					// from stacking a second repeat. The zero delay fires the first tick at once.
					if (!this.IsInvoking("UpdateTiemr"))
					{
						this.InvokeRepeating("UpdateTiemr", 0, 1);
					}
				}
				else
				{
					this.CancelInvoke("UpdateTiemr");
				}
			}
		}

		/// <summary>
		/// This method is called by name through InvokeRepeating and CancelInvoke, so renaming it
		/// without updating those strings breaks the countdown.
		/// </summary>
		protected void UpdateTiemr()
		{
			mDelTime.Invoke();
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
			InputPhone = null;
			InputCode = null;
			TxtPhonePw = null;
			TxtPhonePwInput = null;
			BtnVerifyCode = null;
			TxtVerifyCode = null;
			BtnConfirmLogin = null;
			BtnResetPw = null;
			Tips = null;
			mData = null;
		}

		public UiLoginPhoneData Data
		{
			get { return mData; }
		}

		UiLoginPhoneData mData
		{
			get { return mPrivateData ?? (mPrivateData = new UiLoginPhoneData()); }
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
