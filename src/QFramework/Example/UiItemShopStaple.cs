/*
 * Market row for one staple: an icon loaded by sprite name, name and price texts, and buy and
 * batch buttons. Each button's enabled state and click handler are bound to a VmItemShopStaple in
 * BindVm.
 */
using CL;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
	/// <summary>
	/// Row of a staple listed on the market.
	/// </summary>
	public class UiItemShopStaple : UIElement
	{
		public AsyncSpriteLoader Icon;
		public Text TxtName;
		public Text TxtPrice;
		public Button BtnBuy;
		public Button BtnBatch;

		BindingSet<UiItemShopStaple, VmItemShopStaple> bindingSet;

		public override string ComponentName
		{
			get { return "UiItemShopStaple"; }
		}

		protected override void OnBeforeDestroy()
		{
		}

		public override void BindVm(VmBase viewmode)
		{
			base.BindVm(viewmode);
			bindingSet = this.CreateBindingSet<UiItemShopStaple, VmItemShopStaple>(viewmode as VmItemShopStaple);
			bindingSet.Bind(Icon).For(v => v.SpriteName).To(vm => vm.Icon.Value);
			bindingSet.Bind(TxtName).For(v => v.text).To(vm => vm.TxtName.Value);
			bindingSet.Bind(TxtPrice).For(v => v.text).To(vm => vm.TxtPrice.Value);
			// The two buttons are bound separately, so the model can enable buy and disable batch,
			// or the reverse, and each click calls only its own OnBtn.
			bindingSet.Bind(BtnBuy).For(v => v.interactable).To(vm => vm.BtnBuy.Interactable.Value);
			bindingSet.Bind(BtnBuy).For(v => v.onClick).To(vm => vm.BtnBuy.OnBtn);
			bindingSet.Bind(BtnBatch).For(v => v.interactable).To(vm => vm.BtnBatch.Interactable.Value);
			bindingSet.Bind(BtnBatch).For(v => v.onClick).To(vm => vm.BtnBatch.OnBtn);
			bindingSet.Build();
		}
	}
}
