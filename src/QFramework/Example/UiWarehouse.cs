/*
 * Shows the warehouse: a close button, two tabs, three lists, a notice line and a count text, all
 * bound to the shared VmWarehouse when OnInit runs. The tab toggles bind two-way and also fire
 * OnTog, while isCommon and isRare decide which of the two groups is visible. Apart from OnInit
 * and cleanup the hooks are empty, so list contents and texts change only when the view model
 * changes them.
 */
using UnityEngine;
using UnityEngine.UI;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using TMPro;
using CL;
using QFramework;

namespace QFramework.Example
{
	public class UiWarehouseData : UIPanelData
	{
	}

	/// <summary>
	/// Warehouse panel with the food tab and the staple tab, bound to the shared VmWarehouse.
	/// </summary>
	public class UiWarehouse : UIPanel
	{
		public const string Name = "UiWarehouse";

		[SerializeField] public TextMeshProUGUI TxtTitle;
		[SerializeField] public Button BtnClose;
		[SerializeField] public Toggle TogCommon;
		[SerializeField] public Toggle TogRare;
		[SerializeField] public GameObject GoCommon;
		[SerializeField] public GameObject GoRare;
		[SerializeField] public CUiList mList;
		[SerializeField] public CUiList mRareList;
		[SerializeField] public CUiList mStapleList;
		[SerializeField] public Text TxtNotice;
		[SerializeField] public Text TxtSpecNum;

		private UiWarehouseData mPrivateData = null;
		BindingSet<UiWarehouse, VmWarehouse> bindingSet;

		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}

		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiWarehouseData ?? new UiWarehouseData();
			bindingSet = this.CreateBindingSet<UiWarehouse, VmWarehouse>(VmCenter.GetVm<VmWarehouse>());
			bindingSet.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
			// The isOn binding listens on onValueChanged so user taps write back to IsOn, and the
			// view model can set IsOn to switch tabs from code.
			bindingSet.Bind(TogCommon).For(v => v.isOn, v => v.onValueChanged).To(vm => vm.TogCommon.IsOn.Value).TwoWay();
			bindingSet.Bind(TogCommon).For(v => v.onValueChanged).To(vm => vm.TogCommon.OnTog);
			bindingSet.Bind(TogRare).For(v => v.isOn, v => v.onValueChanged).To(vm => vm.TogRare.IsOn.Value).TwoWay();
			bindingSet.Bind(TogRare).For(v => v.onValueChanged).To(vm => vm.TogRare.OnTog);
			bindingSet.Bind(GoCommon).For(v => v.activeSelf).To(vm => vm.isCommon.Value);
			bindingSet.Bind(GoRare).For(v => v.activeSelf).To(vm => vm.isRare.Value);
			// All three lists follow one pattern: ListVm receives each list view model, and the
			// view model owns the rows.
			bindingSet.Bind(mList).For(v => v.ListVm).To(vm => vm.mList.Value);
			bindingSet.Bind(mRareList).For(v => v.ListVm).To(vm => vm.mRareList.Value);
			bindingSet.Bind(mStapleList).For(v => v.ListVm).To(vm => vm.mStapleList.Value);
			bindingSet.Bind(TxtNotice).For(v => v.text).To(vm => vm.TxtNotice.Value);
			// The notice is shown only while IsNotice is true, whatever its text.
			bindingSet.Bind(TxtNotice.gameObject).For(v => v.activeSelf).To(vm => vm.IsNotice.Value);
			bindingSet.Bind(TxtSpecNum).For(v => v.text).To(vm => vm.TxtSpecNum.Value);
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
			TxtTitle = null;
			BtnClose = null;
			TogCommon = null;
			TogRare = null;
			GoCommon = null;
			GoRare = null;
			mList = null;
			mRareList = null;
			mStapleList = null;
			TxtNotice = null;
			TxtSpecNum = null;
			// Clearing goes through the setter, so mUIData is cleared too, and the next Data read
			// makes new empty data.
			mData = null;
		}

		public UiWarehouseData Data
		{
			get { return mData; }
		}

		UiWarehouseData mData
		{
			get { return mPrivateData ?? (mPrivateData = new UiWarehouseData()); }
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
