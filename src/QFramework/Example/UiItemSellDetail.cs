/*
 * Sell log row with four texts bound one way to a VmItemSellDetail. SetItemData builds that model
 * from the raw list data and then goes through BindVm, so both entry points end in the same
 * bindings.
 */
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
	/// <summary>
	/// Sell log row. The log loader fills it through SetItemData; a bound view model works too.
	/// </summary>
	public class UiItemSellDetail : UIElement
	{
		public Text TxtTitle;
		public Text TxtPrice;
		public Text TxtTime;
		public Text TxtStatus;

		BindingSet<UiItemSellDetail, VmItemSellDetail> bindingSet;

		public override string ComponentName
		{
			get { return "UiItemSellDetail"; }
		}

		protected override void OnBeforeDestroy()
		{
		}

		public override void BindVm(VmBase viewmode)
		{
			base.BindVm(viewmode);
			bindingSet = this.CreateBindingSet<UiItemSellDetail, VmItemSellDetail>(viewmode as VmItemSellDetail);
			bindingSet.Bind(TxtTitle).For(v => v.text).To(vm => vm.TxtTitle.Value);
			bindingSet.Bind(TxtPrice).For(v => v.text).To(vm => vm.TxtPrice.Value);
			bindingSet.Bind(TxtTime).For(v => v.text).To(vm => vm.TxtTime.Value);
			bindingSet.Bind(TxtStatus).For(v => v.text).To(vm => vm.TxtStatus.Value);
			bindingSet.Build();
		}

		public override void SetItemData(ItemBase itemData, int itemIndex)
		{
			base.SetItemData(itemData, itemIndex);
			// A new view model is created on every call, so each call, even on the same row, gets
			// a model filled from that item and a new binding set.
			VmItemSellDetail vm = new VmItemSellDetail();
			vm.SetItem(itemData);
			BindVm(vm);
		}
	}
}
