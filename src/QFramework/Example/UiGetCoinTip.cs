/*
 * Coin tip panel whose coin text and OK button are driven by the view model from VmCenter. OnInit
 * binds them once, OnOpen lifts the panel above its siblings, and the data object follows the same
 * lazy pattern as the other panels.
 */
using UnityEngine;
using UnityEngine.UI;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;

namespace QFramework.Example
{
	public class UiGetCoinTipData : UIPanelData
	{
	}

	/// <summary>
	/// Coins-by-ad tip, bound to VmGetCoinTip.
	/// </summary>
	public class UiGetCoinTip : UIPanel
	{
		public const string Name = "UiGetCoinTip";

		[SerializeField] public Text TxtCoin;
		[SerializeField] public Button BtnOk;

		private UiGetCoinTipData mPrivateData = null;
		private BindingSet<UiGetCoinTip, VmGetCoinTip> bindingSet;

		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}

		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiGetCoinTipData ?? new UiGetCoinTipData();
			bindingSet = this.CreateBindingSet<UiGetCoinTip, VmGetCoinTip>(VmCenter.GetVm<VmGetCoinTip>());
			bindingSet.Bind(TxtCoin).For(v => v.text).To(vm => vm.TxtCoin.Value);
			// Text and the enabled state flow one way from the view model, and a click on BtnOk
			// calls the model's OnBtn handler.
			bindingSet.Bind(BtnOk).For(v => v.onClick).To(vm => vm.BtnOk.OnBtn);
			bindingSet.Bind(BtnOk).For(v => v.interactable).To(vm => vm.BtnOk.Interactable.Value);
			bindingSet.Build();
		}

		protected override void OnOpen(IUIData uiData = null)
		{
			// Moving the panel to the last sibling makes Unity UI draw it over the others under
			// the same parent, and this repeats on each open.
			transform.SetAsLastSibling();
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
			TxtCoin = null;
			BtnOk = null;
			mData = null;
		}

		public UiGetCoinTipData Data
		{
			get { return mData; }
		}

		UiGetCoinTipData mData
		{
			get { return mPrivateData ?? (mPrivateData = new UiGetCoinTipData()); }
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
