/*
 * Builds the sell screen: a close button, two buttons that switch between the order view and the
 * sell log, common and rare tabs, and two lists, all bound to the shared VmSellView. OnInit first
 * turns DetailScroll into a hidden template that carries a SellDataMgr and a PullToLoadMoreScript
 * producing UiItemSellDetail rows, then builds the bindings. The tab toggles bind two-way so
 * either the user or the view model can switch tabs, and isCommon and isRare pick the visible
 * group.
 */
using UnityEngine;
using UnityEngine.UI;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using TMPro;
using CL;
using SuperScrollView;
using QFramework;

namespace QFramework.Example
{
	public class UiSellViewData : UIPanelData
	{
	}

	/// <summary>
	/// Sell view bound to the shared VmSellView: the order list on the common tab, the special
	/// snacks on the rare tab, and the sell log, which UiCenter.ShowSellLog clones from
	/// DetailScroll into TempScroll under RootTran.
	/// </summary>
	public class UiSellView : UIPanel
	{
		public const string Name = "UiSellView";

		[SerializeField] public Button BtnClose;
		[SerializeField] public Button BtnSellDetail;
		[SerializeField] public Button BtnOder;
		[SerializeField] public Toggle TogCommon;
		[SerializeField] public Toggle TogRare;
		[SerializeField] public TextMeshProUGUI TxtCommon;
		[SerializeField] public TextMeshProUGUI TxtRare;
		[SerializeField] public GameObject GoOder;
		[SerializeField] public GameObject GoCommon;
		[SerializeField] public GameObject GoRare;
		[SerializeField] public CUiList mOderList;
		[SerializeField] public CUiList mListRare;
		[SerializeField] public Transform RootTran;
		[SerializeField] public GameObject DetailScroll;
		[SerializeField] public GameObject TempScroll;

		private UiSellViewData mPrivateData = null;
		BindingSet<UiSellView, VmSellView> bindingSet;

		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}

		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiSellViewData ?? new UiSellViewData();

			// The detail scroll is only the template of the sell log (hidden, carrying the log
			// loader); each clone loads the log when it is shown.
			DetailScroll.SetActive(false);
			// The check keeps a second loader and pull script from being added when the template
			// already carries them, for example after an earlier init.
			if (DetailScroll.GetComponent<SellDataMgr>() == null)
			{
				DetailScroll.AddComponent<SellDataMgr>();
				// ItemType tells the pull-to-load script which row type to build for each log
				// entry.
				DetailScroll.AddComponent<PullToLoadMoreScript>().ItemType = typeof(UiItemSellDetail);
			}

			bindingSet = this.CreateBindingSet<UiSellView, VmSellView>(VmCenter.GetVm<VmSellView>());
			bindingSet.Bind(BtnClose).For(v => v.interactable).To(vm => vm.BtnClose.Interactable.Value);
			bindingSet.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
			bindingSet.Bind(BtnSellDetail).For(v => v.interactable).To(vm => vm.BtnSellDetail.Interactable.Value);
			bindingSet.Bind(BtnSellDetail).For(v => v.onClick).To(vm => vm.BtnSellDetail.OnBtn);
			// Each switch button appears in the other mode: the sell-detail button while the order
			// view is on, and the order button while the detail view is on.
			bindingSet.Bind(BtnSellDetail.gameObject).For(v => v.activeSelf).To(vm => vm.isShowOder.Value);
			bindingSet.Bind(BtnOder).For(v => v.interactable).To(vm => vm.BtnOder.Interactable.Value);
			bindingSet.Bind(BtnOder).For(v => v.onClick).To(vm => vm.BtnOder.OnBtn);
			bindingSet.Bind(BtnOder.gameObject).For(v => v.activeSelf).To(vm => vm.isShowDetail.Value);
			bindingSet.Bind(GoOder).For(v => v.activeSelf).To(vm => vm.isShowOder.Value);
			// The two-way isOn binding listens to onValueChanged so taps write back to IsOn, and
			// the second binding on the same event also runs the view model's OnTog command.
			bindingSet.Bind(TogCommon).For(v => v.isOn, v => v.onValueChanged).To(vm => vm.TogCommon.IsOn.Value).TwoWay();
			bindingSet.Bind(TogCommon).For(v => v.onValueChanged).To(vm => vm.TogCommon.OnTog);
			bindingSet.Bind(TogRare).For(v => v.isOn, v => v.onValueChanged).To(vm => vm.TogRare.IsOn.Value).TwoWay();
			bindingSet.Bind(TogRare).For(v => v.onValueChanged).To(vm => vm.TogRare.OnTog);
			bindingSet.Bind(GoCommon).For(v => v.activeSelf).To(vm => vm.isCommon.Value);
			bindingSet.Bind(GoRare).For(v => v.activeSelf).To(vm => vm.isRare.Value);
			// Each CUiList receives its list view model through ListVm, and the view model owns
			// the rows.
			bindingSet.Bind(mOderList).For(v => v.ListVm).To(vm => vm.mOderList.Value);
			bindingSet.Bind(mListRare).For(v => v.ListVm).To(vm => vm.mListRare.Value);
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
			BtnClose = null;
			BtnSellDetail = null;
			BtnOder = null;
			TogCommon = null;
			TogRare = null;
			TxtCommon = null;
			TxtRare = null;
			GoOder = null;
			GoCommon = null;
			GoRare = null;
			mOderList = null;
			mListRare = null;
			RootTran = null;
			DetailScroll = null;
			TempScroll = null;
			// Clearing mData through the setter also clears the base mUIData.
			mData = null;
		}

		public UiSellViewData Data
		{
			get { return mData; }
		}

		UiSellViewData mData
		{
			get { return mPrivateData ?? (mPrivateData = new UiSellViewData()); }
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
