/*
 * Cook list row with an icon loaded by sprite name, a name, a make marker and a click button. All
 * of them are bound in BindVm to a VmItemRareFood, either one way or as a click handler.
 */
using CL;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
	/// <summary>
	/// Rare food row of the cook list; the mark shows when it can be cooked now.
	/// </summary>
	public class UiItemRareFood : UIElement
	{
		public AsyncSpriteLoader Icon;
		public Text TxtName;
		public GameObject GoMake;
		public Button BtnClick;

		BindingSet<UiItemRareFood, VmItemRareFood> bindingSet;

		public override string ComponentName
		{
			get { return "UiItemRareFood"; }
		}

		protected override void OnBeforeDestroy()
		{
		}

		public override void BindVm(VmBase viewmode)
		{
			base.BindVm(viewmode);
			bindingSet = this.CreateBindingSet<UiItemRareFood, VmItemRareFood>(viewmode as VmItemRareFood);
			bindingSet.Bind(Icon).For(v => v.SpriteName).To(vm => vm.Icon.Value);
			bindingSet.Bind(TxtName).For(v => v.text).To(vm => vm.TxtName.Value);
			// The marker's visibility is owned by the model, so setting it in the view would be
			// overwritten the next time IsMake changes.
			bindingSet.Bind(GoMake).For(v => v.activeSelf).To(vm => vm.IsMake.Value);
			bindingSet.Bind(BtnClick).For(v => v.interactable).To(vm => vm.BtnClick.Interactable.Value);
			bindingSet.Bind(BtnClick).For(v => v.onClick).To(vm => vm.BtnClick.OnBtn);
			bindingSet.Build();
		}
	}
}
