/*
 * Sell order row with a title, a price, a food list and a button. The button's label, enabled
 * state and click handler all come from a VmItemSell bound in BindVm.
 */
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
	/// <summary>
	/// Sell order row.
	/// </summary>
	public class UiItemSell : UIElement
	{
		public Text TxtTitle;
		public Text TxtPrice;
		public Text TxtFoods;
		public Button BtnSell;
		public Text TxtBtn;

		BindingSet<UiItemSell, VmItemSell> bindingSet;

		public override string ComponentName
		{
			get { return "UiItemSell"; }
		}

		protected override void OnBeforeDestroy()
		{
		}

		public override void BindVm(VmBase viewmode)
		{
			base.BindVm(viewmode);
			bindingSet = this.CreateBindingSet<UiItemSell, VmItemSell>(viewmode as VmItemSell);
			bindingSet.Bind(TxtTitle).For(v => v.text).To(vm => vm.TxtTitle.Value);
			bindingSet.Bind(TxtPrice).For(v => v.text).To(vm => vm.TxtPrice.Value);
			bindingSet.Bind(TxtFoods).For(v => v.text).To(vm => vm.TxtFoods.Value);
			// The label text is bound apart from the button, so the model sets the label and the
			// enabled state independently; a click calls BtnSell.OnBtn.
			bindingSet.Bind(TxtBtn).For(v => v.text).To(vm => vm.TxtBtn.Value);
			bindingSet.Bind(BtnSell).For(v => v.interactable).To(vm => vm.BtnSell.Interactable.Value);
			bindingSet.Bind(BtnSell).For(v => v.onClick).To(vm => vm.BtnSell.OnBtn);
			bindingSet.Build();
		}
	}
}
