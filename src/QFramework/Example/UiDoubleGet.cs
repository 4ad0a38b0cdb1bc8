/*
 * Defines an empty panel-data type and a UIPanel that binds a tip text and two buttons to the
 * VmDoubleGet from VmCenter. The text shows whatever string the view model's TxtTips holds. Each
 * button forwards clicks to its OnBtn and takes interactable from its Interactable value. The
 * panel comes to the front on open and drops its references on clear.
 */
using UnityEngine;
using UnityEngine.UI;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;

namespace QFramework.Example
{
	public class UiDoubleGetData : UIPanelData
	{
	}

	/// <summary>
	/// Double-income dialog, bound to VmDoubleGet.
	/// </summary>
	public class UiDoubleGet : UIPanel
	{
		public const string Name = "UiDoubleGet";

		[SerializeField] public Text TxtTips;
		[SerializeField] public Button BtnWatch;
		[SerializeField] public Button BtnClose;

		private UiDoubleGetData mPrivateData = null;
		private BindingSet<UiDoubleGet, VmDoubleGet> bindingSet;

		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}

		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiDoubleGetData ?? new UiDoubleGetData();
			bindingSet = this.CreateBindingSet<UiDoubleGet, VmDoubleGet>(VmCenter.GetVm<VmDoubleGet>());
			// One-way from the view model, so changing TxtTips.Value updates the label, but edits
			// to the label do not flow back.
			bindingSet.Bind(TxtTips).For(v => v.text).To(vm => vm.TxtTips.Value);
			bindingSet.Bind(BtnWatch).For(v => v.onClick).To(vm => vm.BtnWatch.OnBtn);
			bindingSet.Bind(BtnWatch).For(v => v.interactable).To(vm => vm.BtnWatch.Interactable.Value);
			bindingSet.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
			bindingSet.Bind(BtnClose).For(v => v.interactable).To(vm => vm.BtnClose.Interactable.Value);
			// Activates all the bindings above at once; they take no effect before this call.
			bindingSet.Build();
		}

		protected override void OnOpen(IUIData uiData = null)
		{
			// Puts the panel last among its parent's children so it renders over them.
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
			// Clearing here also nulls the serialized controls, so no method that touches them
			// should run after ClearUIComponents.
			TxtTips = null;
			BtnWatch = null;
			BtnClose = null;
			mData = null;
		}

		public UiDoubleGetData Data
		{
			get { return mData; }
		}

		UiDoubleGetData mData
		{
			// Creates an empty data object when the backing field is null, so Data is never null.
			get { return mPrivateData ?? (mPrivateData = new UiDoubleGetData()); }
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
