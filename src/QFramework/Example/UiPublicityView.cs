/*
 * Declares an empty data type and the leaflet dialog, which binds a count text, a watch button and
 * a close button to the VmPublicityView from VmCenter. Each time it opens, it moves itself in
 * front of its siblings.
 */
using UnityEngine;
using UnityEngine.UI;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;

namespace QFramework.Example
{
	public class UiPublicityViewData : UIPanelData
	{
	}

	/// <summary>
	/// Leaflet (publicity) dialog, bound to VmPublicityView.
	/// </summary>
	public class UiPublicityView : UIPanel
	{
		public const string Name = "UiPublicityView";

		[SerializeField] public Text TxtNum;
		[SerializeField] public Button BtnWatch;
		[SerializeField] public Button BtnClose;

		private UiPublicityViewData mPrivateData = null;
		private BindingSet<UiPublicityView, VmPublicityView> bindingSet;

		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}

		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiPublicityViewData ?? new UiPublicityViewData();
			bindingSet = this.CreateBindingSet<UiPublicityView, VmPublicityView>(VmCenter.GetVm<VmPublicityView>());
			// TxtNum only mirrors the view model's TxtNum string.
			bindingSet.Bind(TxtNum).For(v => v.text).To(vm => vm.TxtNum.Value);
			bindingSet.Bind(BtnWatch).For(v => v.onClick).To(vm => vm.BtnWatch.OnBtn);
			bindingSet.Bind(BtnWatch).For(v => v.interactable).To(vm => vm.BtnWatch.Interactable.Value);
			bindingSet.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
			bindingSet.Bind(BtnClose).For(v => v.interactable).To(vm => vm.BtnClose.Interactable.Value);
			bindingSet.Build();
		}

		protected override void OnOpen(IUIData uiData = null)
		{
			// The last sibling draws on top within a Unity UI parent, so the dialog is not hidden
			// behind panels opened before it.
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
			TxtNum = null;
			BtnWatch = null;
			BtnClose = null;
			// Nulling mData through its setter resets both the cache and the base mUIData.
			mData = null;
		}

		public UiPublicityViewData Data
		{
			get { return mData; }
		}

		UiPublicityViewData mData
		{
			// Lazily creates empty data, so Data never returns null.
			get { return mPrivateData ?? (mPrivateData = new UiPublicityViewData()); }
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
