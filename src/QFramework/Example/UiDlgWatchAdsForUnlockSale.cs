/*
 * Defines a payload-free panel-data type and a UIPanel that, once at init, binds its watch and
 * close buttons to the VmDlgWatchAdsForUnlockSale instance held by VmCenter. Clicks run each
 * button's OnBtn, and interactable mirrors each button's Interactable value, so enabling or
 * locking a button happens only in the view model. Each open raises the panel above its siblings,
 * and clearing releases the button references and the data object.
 */
using UnityEngine;
using UnityEngine.UI;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;

namespace QFramework.Example
{
	public class UiDlgWatchAdsForUnlockSaleData : UIPanelData
	{
	}

	/// <summary>
	/// Unlock-selling-by-ad dialog, bound to VmDlgWatchAdsForUnlockSale.
	/// </summary>
	public class UiDlgWatchAdsForUnlockSale : UIPanel
	{
		public const string Name = "UiDlgWatchAdsForUnlockSale";

		[SerializeField] public Button BtnWatch;
		[SerializeField] public Button BtnClose;

		private UiDlgWatchAdsForUnlockSaleData mPrivateData = null;
		private BindingSet<UiDlgWatchAdsForUnlockSale, VmDlgWatchAdsForUnlockSale> bindingSet;

		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}

		protected override void OnInit(IUIData uiData = null)
		{
			// The `??` turns a null or foreign IUIData into an empty data object, so mData always
			// ends up holding an instance.
			mData = uiData as UiDlgWatchAdsForUnlockSaleData ?? new UiDlgWatchAdsForUnlockSaleData();
			bindingSet = this.CreateBindingSet<UiDlgWatchAdsForUnlockSale, VmDlgWatchAdsForUnlockSale>(VmCenter.GetVm<VmDlgWatchAdsForUnlockSale>());
			bindingSet.Bind(BtnWatch).For(v => v.onClick).To(vm => vm.BtnWatch.OnBtn);
			bindingSet.Bind(BtnWatch).For(v => v.interactable).To(vm => vm.BtnWatch.Interactable.Value);
			bindingSet.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
			bindingSet.Bind(BtnClose).For(v => v.interactable).To(vm => vm.BtnClose.Interactable.Value);
			// Build comes last; a binding declared after it would not be set up by this call.
			bindingSet.Build();
		}

		protected override void OnOpen(IUIData uiData = null)
		{
			// Reordered on every open, not only the first, so a reopened dialog also lands on top
			// of panels opened since.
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
			BtnWatch = null;
			BtnClose = null;
			mData = null;
		}

		public UiDlgWatchAdsForUnlockSaleData Data
		{
			get { return mData; }
		}

		UiDlgWatchAdsForUnlockSaleData mData
		{
			// A null backing field is replaced on first read, which keeps Data non-null after a
			// clear.
			get { return mPrivateData ?? (mPrivateData = new UiDlgWatchAdsForUnlockSaleData()); }
			set
			{
				// Writes both the base class's mUIData and the typed backing field, keeping the
				// two in step.
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
