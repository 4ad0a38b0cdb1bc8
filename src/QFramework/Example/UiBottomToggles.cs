/*
 * Bottom navigation bar of five tab toggles kept in step with VmBottomToggles. Each toggle's isOn
 * follows the view model, and its change event is sent back to the view model. The panel itself is
 * also bound through ShowBtnMask, so the view model can lock the whole bar by changing one value.
 * OnOpen brings the bar to the front.
 */
using UnityEngine;
using UnityEngine.UI;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;

namespace QFramework.Example
{
	public class UiBottomTogglesData : UIPanelData
	{
	}

	/// <summary>
	/// The bottom bar of the main screen, bound to VmBottomToggles.
	/// </summary>
	public class UiBottomToggles : UIPanel
	{
		public const string Name = "UiBottomToggles";

		[SerializeField] public Toggle TogHome;
		[SerializeField] public Toggle TogShop;
		[SerializeField] public Toggle TogDiamond;
		[SerializeField] public Toggle TogFriend;
		[SerializeField] public Toggle TogMy;
		[SerializeField] public GameObject BtnMask;

		private UiBottomTogglesData mPrivateData = null;
		private BindingSet<UiBottomToggles, VmBottomToggles> bindingSet;

		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}

		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiBottomTogglesData ?? new UiBottomTogglesData();
			bindingSet = this.CreateBindingSet<UiBottomToggles, VmBottomToggles>(VmCenter.GetVm<VmBottomToggles>());
			// Two bindings per toggle: isOn shows the view model's state, and onValueChanged
			// reports user taps to OnTog.
			bindingSet.Bind(TogHome).For(v => v.isOn).To(vm => vm.TogHome.IsOn.Value);
			bindingSet.Bind(TogHome).For(v => v.onValueChanged).To(vm => vm.TogHome.OnTog);
			bindingSet.Bind(TogShop).For(v => v.isOn).To(vm => vm.TogShop.IsOn.Value);
			bindingSet.Bind(TogShop).For(v => v.onValueChanged).To(vm => vm.TogShop.OnTog);
			bindingSet.Bind(TogDiamond).For(v => v.isOn).To(vm => vm.TogDiamond.IsOn.Value);
			bindingSet.Bind(TogDiamond).For(v => v.onValueChanged).To(vm => vm.TogDiamond.OnTog);
			bindingSet.Bind(TogFriend).For(v => v.isOn).To(vm => vm.TogFriend.IsOn.Value);
			bindingSet.Bind(TogFriend).For(v => v.onValueChanged).To(vm => vm.TogFriend.OnTog);
			bindingSet.Bind(TogMy).For(v => v.isOn).To(vm => vm.TogMy.IsOn.Value);
			bindingSet.Bind(TogMy).For(v => v.onValueChanged).To(vm => vm.TogMy.OnTog);
			// Binding on this rather than on a widget routes the view model's ShowBtnMask value
			// into the property setter below.
			bindingSet.Bind(this).For(v => v.ShowBtnMask).To(vm => vm.ShowBtnMask.Value);
			bindingSet.Build();
		}

		/// <summary>
		/// Write-only: the mask covers the bar, so no tab can be chosen while it shows.
		/// </summary>
		public bool ShowBtnMask
		{
			// The getter always returns false, whatever was last set.
			get => false;
			set
			{
				// Example: true activates BtnMask and makes all five toggles non-interactable;
				// false hides the mask and enables them again.
				BtnMask.SetActive(value);
				TogHome.interactable = !value;
				TogShop.interactable = !value;
				TogDiamond.interactable = !value;
				TogFriend.interactable = !value;
				TogMy.interactable = !value;
			}
		}

		protected override void OnOpen(IUIData uiData = null)
		{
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
			TogHome = null;
			TogShop = null;
			TogDiamond = null;
			TogFriend = null;
			TogMy = null;
			BtnMask = null;
			// The setter nulls both data fields; a later Data read makes a new empty object.
			mData = null;
		}

		public UiBottomTogglesData Data
		{
			get { return mData; }
		}

		UiBottomTogglesData mData
		{
			get { return mPrivateData ?? (mPrivateData = new UiBottomTogglesData()); }
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
