/*
 * Dialog with a tip text, a watch button and a close button, bound to VmDlgWatchAdsForAddSpeed.
 * Both buttons send their clicks to the view model and follow its Interactable values, so the view
 * model controls when watching or closing is possible. OnOpen brings the dialog above its siblings
 * each time it opens.
 */
using UnityEngine;
using UnityEngine.UI;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;

namespace QFramework.Example
{
	public class UiDlgWatchAdsForAddSpeedData : UIPanelData
	{
	}

	/// <summary>
	/// Power-by-ad dialog of the speed-up, bound to VmDlgWatchAdsForAddSpeed.
	/// </summary>
	public class UiDlgWatchAdsForAddSpeed : UIPanel
	{
		public const string Name = "UiDlgWatchAdsForAddSpeed";

		[SerializeField] public Text TxtTips;
		[SerializeField] public Button BtnWatch;
		[SerializeField] public Button BtnClose;

		private UiDlgWatchAdsForAddSpeedData mPrivateData = null;
		private BindingSet<UiDlgWatchAdsForAddSpeed, VmDlgWatchAdsForAddSpeed> bindingSet;

		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}

		protected override void OnInit(IUIData uiData = null)
		{
			// A null or mistyped argument becomes a new empty UiDlgWatchAdsForAddSpeedData.
			mData = uiData as UiDlgWatchAdsForAddSpeedData ?? new UiDlgWatchAdsForAddSpeedData();
			bindingSet = this.CreateBindingSet<UiDlgWatchAdsForAddSpeed, VmDlgWatchAdsForAddSpeed>(VmCenter.GetVm<VmDlgWatchAdsForAddSpeed>());
			bindingSet.Bind(TxtTips).For(v => v.text).To(vm => vm.TxtTips.Value);
			// BtnWatch and BtnClose each get a click binding and an interactable binding.
			bindingSet.Bind(BtnWatch).For(v => v.onClick).To(vm => vm.BtnWatch.OnBtn);
			bindingSet.Bind(BtnWatch).For(v => v.interactable).To(vm => vm.BtnWatch.Interactable.Value);
			bindingSet.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
			bindingSet.Bind(BtnClose).For(v => v.interactable).To(vm => vm.BtnClose.Interactable.Value);
			// Called once, after the last Bind.
			bindingSet.Build();
		}

		protected override void OnOpen(IUIData uiData = null)
		{
			// As the last sibling, the dialog is drawn after, and so above, the other panels under
			// the same parent.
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
			TxtTips = null;
			BtnWatch = null;
			BtnClose = null;
			// Releases the three widgets and resets the data through the setter.
			mData = null;
		}

		public UiDlgWatchAdsForAddSpeedData Data
		{
			get { return mData; }
		}

		UiDlgWatchAdsForAddSpeedData mData
		{
			// Returns a new empty data object if the field was cleared, so Data is never null.
			get { return mPrivateData ?? (mPrivateData = new UiDlgWatchAdsForAddSpeedData()); }
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
