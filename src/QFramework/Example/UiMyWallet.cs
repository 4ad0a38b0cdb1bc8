/*
 * Builds the wallet page. OnInit wraps the panel data, binds the texts, the option list, the
 * detail, withdraw and payee buttons and the three payout toggles to the view model from VmCenter,
 * and calls Build. It then adds listeners that make the toggles mutually exclusive. A toggle
 * change therefore reaches the view model in three ways: the two-way IsOn binding, the OnTog
 * handler, and this panel's listener that turns the other toggles off. ClearUIComponents releases
 * the serialized references and the data.
 */
using UnityEngine;
using UnityEngine.UI;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using CL;
using QFramework;

// 我的钱包界面
namespace QFramework.Example
{
	public class UiMyWalletData : UIPanelData
	{
	}

	/// <summary>
	/// Wallet page, pushed through Navigation and bound to the shared VmMyWallet: balance, withdraw
	/// options, the way to withdraw (WeChat, Alipay or diamonds) and the payee settings.
	/// </summary>
	public class UiMyWallet : UIPanel
	{
		public const string Name = "UiMyWallet";

		[SerializeField]
		public Text TxtMyMoney;
		[SerializeField]
		public Button BtnDetails;
		[SerializeField]
		public CUiList mList;
		[SerializeField]
		public Toggle TogWechat;
		[SerializeField]
		public Button BtnWXSet;
		[SerializeField]
		public Toggle TogAli;
		[SerializeField]
		public Button BtnAliSet;
		[SerializeField]
		public Toggle TogJewels;
		[SerializeField]
		public Text TxtNumJewel;
		[SerializeField]
		public Text TxtTips;
		[SerializeField]
		public Button BtnWithdraw;
		[SerializeField]
		public Text TxtBtn;

		private UiMyWalletData mPrivateData = null;
		private BindingSet<UiMyWallet, VmMyWallet> bindingSet;

		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}

		protected override void OnInit(IUIData uiData = null)
		{
			// A null or mismatched uiData is replaced by a new empty UiMyWalletData.
			mData = uiData as UiMyWalletData ?? new UiMyWalletData();
			bindingSet = this.CreateBindingSet<UiMyWallet, VmMyWallet>(VmCenter.GetVm<VmMyWallet>());
			bindingSet.Bind(TxtMyMoney).For(v => v.text).To(vm => vm.TxtMyMoney.Value);
			bindingSet.Bind(TxtTips).For(v => v.text).To(vm => vm.TxtTips.Value);
			bindingSet.Bind(TxtBtn).For(v => v.text).To(vm => vm.TxtBtn.Value);
			bindingSet.Bind(TxtNumJewel).For(v => v.text).To(vm => vm.TxtNumJewel.Value);
			bindingSet.Bind(mList).For(v => v.ListVm).To(vm => vm.mList.Value);
			bindingSet.Bind(BtnDetails).For(v => v.interactable).To(vm => vm.BtnDetails.Interactable.Value);
			bindingSet.Bind(BtnDetails).For(v => v.onClick).To(vm => vm.BtnDetails.OnBtn);
			bindingSet.Bind(BtnWithdraw).For(v => v.interactable).To(vm => vm.BtnWithdraw.Interactable.Value);
			bindingSet.Bind(BtnWithdraw).For(v => v.onClick).To(vm => vm.BtnWithdraw.OnBtn);
			// TwoWay writes the toggle's isOn back into TogWechat.IsOn whenever onValueChanged
			// fires, and view model changes still reach the toggle.
			bindingSet.Bind(TogWechat).For(v => v.isOn, v => v.onValueChanged).To(vm => vm.TogWechat.IsOn.Value).TwoWay();
			// A second binding on the same event also passes each change to OnTog, separately from
			// the IsOn write-back.
			bindingSet.Bind(TogWechat).For(v => v.onValueChanged).To(vm => vm.TogWechat.OnTog);
			bindingSet.Bind(TogAli).For(v => v.isOn, v => v.onValueChanged).To(vm => vm.TogAli.IsOn.Value).TwoWay();
			bindingSet.Bind(TogAli).For(v => v.onValueChanged).To(vm => vm.TogAli.OnTog);
			bindingSet.Bind(TogJewels).For(v => v.isOn, v => v.onValueChanged).To(vm => vm.TogJewels.IsOn.Value).TwoWay();
			bindingSet.Bind(TogJewels).For(v => v.onValueChanged).To(vm => vm.TogJewels.OnTog);
			// The Alipay way is offered only when the server turns it on.
			bindingSet.Bind(TogAli.gameObject).For(v => v.activeSelf).To(vm => vm.IsAliPay.Value);
			// The Alipay payee button has its own visibility flag, IsAliSet, separate from
			// IsAliPay on the toggle.
			bindingSet.Bind(BtnAliSet.gameObject).For(v => v.activeSelf).To(vm => vm.IsAliSet.Value);
			bindingSet.Bind(BtnAliSet).For(v => v.interactable).To(vm => vm.BtnAliSet.Interactable.Value);
			bindingSet.Bind(BtnAliSet).For(v => v.onClick).To(vm => vm.BtnAliSet.OnBtn);
			bindingSet.Bind(BtnWXSet).For(v => v.interactable).To(vm => vm.BtnWXSet.Interactable.Value);
			bindingSet.Bind(BtnWXSet).For(v => v.onClick).To(vm => vm.BtnWXSet.OnBtn);
			// Build comes before the listeners below, so the bindings are already in place when
			// those listeners first run.
			bindingSet.Build();

			// The three ways are one toggle group: turning one on turns the others off.
			Toggle[] ways = { TogWechat, TogAli, TogJewels };
			// Each lambda captures the shared ways array and its own toggle, and compares toggles
			// by reference.
			foreach (Toggle tog in ways)
			{
				Toggle self = tog;
				self.onValueChanged.AddListener(isOn =>
				{
					// Turning a toggle off does nothing here, so turning off the one that is on
					// leaves all three off.
					if (!isOn)
					{
						return;
					}
					foreach (Toggle other in ways)
					{
						if (other != self)
						{
							// Unity's Toggle raises onValueChanged only when the value really
							// changes. So if WeChat is on and the user turns on Alipay, WeChat
							// switches off and fires its bindings with false. Its own listener
							// then returns at once, and Jewels, already off, fires nothing.
							other.isOn = false;
						}
					}
				});
			}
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
			TxtMyMoney = null;
			BtnDetails = null;
			mList = null;
			TogWechat = null;
			BtnWXSet = null;
			TogAli = null;
			BtnAliSet = null;
			TogJewels = null;
			TxtNumJewel = null;
			TxtTips = null;
			BtnWithdraw = null;
			TxtBtn = null;
			// Assigning through the setter sets mUIData to null too; the listeners keep their
			// toggles through the captured array.
			mData = null;
		}

		public UiMyWalletData Data
		{
			get { return mData; }
		}

		UiMyWalletData mData
		{
			get
			{
				// The next read creates empty data stored only in mPrivateData, so Data never
				// returns null.
				return mPrivateData ?? (mPrivateData = new UiMyWalletData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
