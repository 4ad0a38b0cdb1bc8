/*
 * Builds the earnings page. OnInit wraps the panel data, binds two text fields and the wallet
 * button to the view model from VmCenter, and calls Build. The view model supplies the displayed
 * amounts and handles the wallet button through OnBtn; the lifecycle overrides here are empty.
 */
using UnityEngine;
using UnityEngine.UI;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using QFramework;

namespace QFramework.Example
{
	public class UiMyEarningsData : UIPanelData
	{
	}

	/// <summary>
	/// My earnings page, pushed through Navigation and bound to the shared VmMyEarnings.
	/// </summary>
	public class UiMyEarnings : UIPanel
	{
		public const string Name = "UiMyEarnings";

		[SerializeField]
		public Text TxtAmount;
		[SerializeField]
		public Text TxtMyMoney;
		[SerializeField]
		public Button BtnWallet;

		private UiMyEarningsData mPrivateData = null;
		private BindingSet<UiMyEarnings, VmMyEarnings> bindingSet;

		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}

		protected override void OnInit(IUIData uiData = null)
		{
			// A null uiData or one of another type both yield a fresh UiMyEarningsData.
			mData = uiData as UiMyEarningsData ?? new UiMyEarningsData();
			bindingSet = this.CreateBindingSet<UiMyEarnings, VmMyEarnings>(VmCenter.GetVm<VmMyEarnings>());
			// Both text bindings run one way, from view model value to label.
			bindingSet.Bind(TxtAmount).For(v => v.text).To(vm => vm.TxtAmount.Value);
			bindingSet.Bind(TxtMyMoney).For(v => v.text).To(vm => vm.TxtMyMoney.Value);
			bindingSet.Bind(BtnWallet).For(v => v.interactable).To(vm => vm.BtnWallet.Interactable.Value);
			bindingSet.Bind(BtnWallet).For(v => v.onClick).To(vm => vm.BtnWallet.OnBtn);
			// Bindings take effect from this call; any added after it would need another Build.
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
			TxtAmount = null;
			TxtMyMoney = null;
			BtnWallet = null;
			// Assigning through the mData setter sets mUIData to null too.
			mData = null;
		}

		public UiMyEarningsData Data
		{
			get { return mData; }
		}

		UiMyEarningsData mData
		{
			get
			{
				// The next read builds empty data again, so Data is never null.
				return mPrivateData ?? (mPrivateData = new UiMyEarningsData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
