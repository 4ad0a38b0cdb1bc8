/*
 * Defines an empty panel-data type and a UIPanel whose init connects the watch and close buttons
 * to the view model from VmCenter. Each click goes to that button's OnBtn, and its interactable
 * flag follows its Interactable value, so the panel holds no decision logic. Opening brings the
 * panel to the front, and clearing drops the references.
 */
using UnityEngine;
using UnityEngine.UI;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;

namespace QFramework.Example
{
	public class UiDlgWatchAdsForAiData : UIPanelData
	{
	}

	/// <summary>
	/// Booth-helper-by-ad dialog, bound to VmDlgWatchAdsForAi.
	/// </summary>
	public class UiDlgWatchAdsForAi : UIPanel
	{
		public const string Name = "UiDlgWatchAdsForAi";

		[SerializeField] public Button BtnWatch;
		[SerializeField] public Button BtnClose;

		private UiDlgWatchAdsForAiData mPrivateData = null;
		private BindingSet<UiDlgWatchAdsForAi, VmDlgWatchAdsForAi> bindingSet;

		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}

		protected override void OnInit(IUIData uiData = null)
		{
			// A missing or differently typed argument falls back to a fresh empty data object, so
			// the setter never stores null here.
			mData = uiData as UiDlgWatchAdsForAiData ?? new UiDlgWatchAdsForAiData();
			bindingSet = this.CreateBindingSet<UiDlgWatchAdsForAi, VmDlgWatchAdsForAi>(VmCenter.GetVm<VmDlgWatchAdsForAi>());
			bindingSet.Bind(BtnWatch).For(v => v.onClick).To(vm => vm.BtnWatch.OnBtn);
			bindingSet.Bind(BtnWatch).For(v => v.interactable).To(vm => vm.BtnWatch.Interactable.Value);
			bindingSet.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
			bindingSet.Bind(BtnClose).For(v => v.interactable).To(vm => vm.BtnClose.Interactable.Value);
			// Build must follow every Bind call above, because it is what turns the declared
			// bindings into live ones.
			bindingSet.Build();
		}

		protected override void OnOpen(IUIData uiData = null)
		{
			// Moving to the last sibling slot draws the dialog above the other panels under the
			// same parent.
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

		public UiDlgWatchAdsForAiData Data
		{
			get { return mData; }
		}

		UiDlgWatchAdsForAiData mData
		{
			// Lazily creates an empty data object, so Data never returns null, even after
			// ClearUIComponents has set it to null.
			get { return mPrivateData ?? (mPrivateData = new UiDlgWatchAdsForAiData()); }
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
