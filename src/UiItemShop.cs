/*
 * Shop entry view bound to a VmItemShop. BindVm casts the view model and binds the icon sprite
 * name, the name and cost texts, and the buy button's interactable state and click command, then
 * Build activates them.
 */
using UnityEngine;
using UnityEngine.UI;
using QFramework;
using Loxodon.Framework.Views;
using Loxodon.Framework.Binding.Builder;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Contexts;
using Loxodon.Log;


	// Generate Id:bb9dbb04-2318-4c5d-ba22-2889f30a2eab
	public class UiItemShop : UIElement
	{
		public CL.AsyncSpriteLoader Icon;
		public Text TxtName;
		public Text TxtCost;
		public Button BtnBuy;
		
		private BindingSet<UiItemShop, VmItemShop> bindingSet;
		
		public override string ComponentName
		{
			get { return "UiItemShop";}
		}

		public override void BindVm(VmBase viewmode)
		{
			base.BindVm(viewmode);
			bindingSet = this.CreateBindingSet<UiItemShop,VmItemShop>(viewmode as VmItemShop);

   			bindingSet.Bind(this.Icon).For(v => v.SpriteName).To(vm => vm.Icon.Value);
			bindingSet.Bind(this.TxtName).For(v => v.text).To(vm => vm.TxtName.Value);
			bindingSet.Bind(this.TxtCost).For(v => v.text).To(vm => vm.TxtCost.Value);
			// Interactable follows BtnBuy.Interactable, which the view model's click handler sets
			// back to true after opening the purchase dialog.
			bindingSet.Bind(this.BtnBuy).For(v => v.interactable).To(vm => vm.BtnBuy.Interactable.Value);
			bindingSet.Bind(this.BtnBuy).For(v => v.onClick).To((VmItemShop vm) => vm.BtnBuy.OnBtn);
			bindingSet.Build();
		}
	}
