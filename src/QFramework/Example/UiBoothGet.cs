/*
 * Dialog whose tip text and OK button are driven by the VmBoothGet view model fetched from
 * VmCenter. OnInit wires the bindings once, OnOpen raises the panel above its siblings, and
 * ClearUIComponents drops the widget references and the data.
 */
using UnityEngine;
using UnityEngine.UI;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;

namespace QFramework.Example
{
	public class UiBoothGetData : UIPanelData
	{
	}

	/// <summary>
	/// Booth-rented dialog, bound to VmBoothGet.
	/// </summary>
	public class UiBoothGet : UIPanel
	{
		public const string Name = "UiBoothGet";

		[SerializeField] public Text TxtTips;
		[SerializeField] public Button BtnOk;

		private UiBoothGetData mPrivateData = null;
		private BindingSet<UiBoothGet, VmBoothGet> bindingSet;

		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}

		protected override void OnInit(IUIData uiData = null)
		{
			// A null uiData, or one of another type, falls back to a new empty UiBoothGetData, so
			// mData is always set after init.
			mData = uiData as UiBoothGetData ?? new UiBoothGetData();
			bindingSet = this.CreateBindingSet<UiBoothGet, VmBoothGet>(VmCenter.GetVm<VmBoothGet>());
			bindingSet.Bind(TxtTips).For(v => v.text).To(vm => vm.TxtTips.Value);
			bindingSet.Bind(BtnOk).For(v => v.onClick).To(vm => vm.BtnOk.OnBtn);
			bindingSet.Bind(BtnOk).For(v => v.interactable).To(vm => vm.BtnOk.Interactable.Value);
			// Build turns the declared bindings into a working set, so every Bind call has to come
			// before it.
			bindingSet.Build();
		}

		protected override void OnOpen(IUIData uiData = null)
		{
			// As the last sibling, Unity draws this panel after the others under the same parent,
			// so it sits on top.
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
			BtnOk = null;
			mData = null;
		}

		public UiBoothGetData Data
		{
			get { return mData; }
		}

		UiBoothGetData mData
		{
			// Lazy creation means Data never returns null, even after ClearUIComponents has nulled
			// the field.
			get { return mPrivateData ?? (mPrivateData = new UiBoothGetData()); }
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
