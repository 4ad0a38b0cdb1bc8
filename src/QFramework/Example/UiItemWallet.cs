/*
 * Withdraw option row with an amount text, a selection mark and a button, all bound to a
 * VmItemWallet in BindVm.
 */
using UnityEngine;
using UnityEngine.UI;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using QFramework;

namespace QFramework.Example
{
	/// <summary>
	/// Row of the wallet's withdraw options, bound to a VmItemWallet.
	/// </summary>
	public class UiItemWallet : UIElement
	{
		BindingSet<UiItemWallet, VmItemWallet> bindingSet;

		public Text TxtMoney;
		public GameObject ImgSelect;
		public Button BtnSel;

		protected override void OnBeforeDestroy()
		{
		}

		public override string ComponentName
		{
			get { return "UiItemWallet"; }
		}

		public override void BindVm(VmBase viewmode)
		{
			base.BindVm(viewmode);
			bindingSet = this.CreateBindingSet<UiItemWallet, VmItemWallet>(viewmode as VmItemWallet);
			bindingSet.Bind(TxtMoney).For(v => v.text).To(vm => vm.TxtMoney.Value);
			// Selection lives in the model: the mark follows IsSelect, and a click only reaches
			// BtnSel.OnBtn. Choosing one option and clearing the others is left to the model.
			bindingSet.Bind(ImgSelect).For(v => v.activeSelf).To(vm => vm.IsSelect.Value);
			bindingSet.Bind(BtnSel).For(v => v.interactable).To(vm => vm.BtnSel.Interactable.Value);
			bindingSet.Bind(BtnSel).For(v => v.onClick).To(vm => vm.BtnSel.OnBtn);
			bindingSet.Build();
		}
	}
}
