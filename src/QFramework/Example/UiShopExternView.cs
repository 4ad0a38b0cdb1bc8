/*
 * Builds the extern shop panel with two tabs: a diamond shop list, and a staple market of kind,
 * level and staple lists with a no-data marker, all bound to the shared VmShopExternView. OnInit
 * binds the tab toggles two-way plus their OnTog commands, and IsShop and IsStaple pick the
 * visible group. ResetLvPos writes straight into the level item view models so the level tabs
 * follow a chosen level.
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
	/// <summary>
	/// Extern shop panel: the diamond shop list on one tab, the staple market (kind tabs, level
	/// tabs and the listed staples) on the other.
	/// </summary>
	public class UiShopExternView : UIPanel
	{
		public const string Name = "UiShopExternView";

		[SerializeField] public TextMeshProUGUI TxtTitle;
		[SerializeField] public Button BtnClose;
		[SerializeField] public Toggle TogShop;
		[SerializeField] public Toggle TogStaple;
		[SerializeField] public GameObject GoShop;
		[SerializeField] public GameObject GoStaple;
		[SerializeField] public CUiList ShopList;
		[SerializeField] public CUiList KindList;
		[SerializeField] public CUiList LevelList;
		[SerializeField] public CUiList StapleList;
		[SerializeField] public GameObject NoData;

		private UiShopExternViewData mPrivateData = null;
		BindingSet<UiShopExternView, VmShopExternView> bindingSet;

		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}

		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiShopExternViewData ?? new UiShopExternViewData();
			bindingSet = this.CreateBindingSet<UiShopExternView, VmShopExternView>(VmCenter.GetVm<VmShopExternView>());
			// Only the click command is bound for BtnClose, so its enabled state is not driven by
			// the view model.
			bindingSet.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
			bindingSet.Bind(TogShop).For(v => v.isOn, v => v.onValueChanged).To(vm => vm.TogShop.IsOn.Value).TwoWay();
			bindingSet.Bind(TogShop).For(v => v.onValueChanged).To(vm => vm.TogShop.OnTog);
			bindingSet.Bind(TogStaple).For(v => v.isOn, v => v.onValueChanged).To(vm => vm.TogStaple.IsOn.Value).TwoWay();
			bindingSet.Bind(TogStaple).For(v => v.onValueChanged).To(vm => vm.TogStaple.OnTog);
			bindingSet.Bind(GoShop).For(v => v.activeSelf).To(vm => vm.IsShop.Value);
			bindingSet.Bind(GoStaple).For(v => v.activeSelf).To(vm => vm.IsStaple.Value);
			bindingSet.Bind(ShopList).For(v => v.ListVm).To(vm => vm.mList.Value);
			bindingSet.Bind(KindList).For(v => v.ListVm).To(vm => vm.mKindList.Value);
			bindingSet.Bind(LevelList).For(v => v.ListVm).To(vm => vm.mLvList.Value);
			bindingSet.Bind(StapleList).For(v => v.ListVm).To(vm => vm.mStapleList.Value);
			// NoData visibility is left entirely to ShowNoData.
			bindingSet.Bind(NoData).For(v => v.activeSelf).To(vm => vm.ShowNoData.Value);
			bindingSet.Build();
		}

		/// <summary>
		/// Turns on the level tab of the given level (one of count tabs) and turns the others off.
		/// </summary>
		public void ResetLvPos(int level, int count)
		{
			// Reads the level list from the view model at call time, so it acts on whichever list
			// is current.
			VmShopExternView vm = VmCenter.GetVm<VmShopExternView>();
			// The loop stops at the smaller of count and the list length, so a count larger than
			// the list is harmless, and a count of 0 changes nothing.
			for (int i = 0; i < count && i < vm.mLvList.Value.Count; i++)
			{
				VmItemStapleLevel lv = vm.mLvList.Value[i] as VmItemStapleLevel;
				// Every visited tab is set, not only the match: with levels 1 to 4 and level 3,
				// the third tab turns on and the other three turn off, and a level not in the list
				// turns all visited tabs off.
				lv.TogLevel.IsOn.Value = (lv.mItem as ItemStapleLevel).level == level;
			}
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
			TogShop = null;
			TogStaple = null;
			GoShop = null;
			GoStaple = null;
			ShopList = null;
			KindList = null;
			LevelList = null;
			StapleList = null;
			NoData = null;
			// Only the fields are cleared here; the level tab view models keep their IsOn values.
			mData = null;
		}

		public UiShopExternViewData Data
		{
			get { return mData; }
		}

		UiShopExternViewData mData
		{
			get { return mPrivateData ?? (mPrivateData = new UiShopExternViewData()); }
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
