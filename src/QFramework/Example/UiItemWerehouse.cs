/*
 * Warehouse row with an icon loaded by sprite name, name and count texts, and a decompose button.
 * All of them are driven by a VmItemWerehouse bound in BindVm.
 */
using CL;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
	/// <summary>
	/// Warehouse food row with its decompose button.
	/// </summary>
	public class UiItemWerehouse : UIElement
	{
		public AsyncSpriteLoader Icon;
		public Text TxtName;
		public Text TxtNum;
		public Button BtnDecomp;

		BindingSet<UiItemWerehouse, VmItemWerehouse> bindingSet;

		public override string ComponentName
		{
			get { return "UiItemWerehouse"; }
		}

		protected override void OnBeforeDestroy()
		{
		}

		public override void BindVm(VmBase viewmode)
		{
			base.BindVm(viewmode);
			bindingSet = this.CreateBindingSet<UiItemWerehouse, VmItemWerehouse>(viewmode as VmItemWerehouse);
			bindingSet.Bind(Icon).For(v => v.SpriteName).To(vm => vm.Icon.Value);
			bindingSet.Bind(TxtName).For(v => v.text).To(vm => vm.TxtName.Value);
			bindingSet.Bind(TxtNum).For(v => v.text).To(vm => vm.TxtNum.Value);
			// The model controls the button in two separate ways: IsDecomp shows or hides its
			// whole object, while BtnDecomp.Interactable only enables or disables it. Clicks go to
			// BtnDecomp.OnBtn.
			bindingSet.Bind(BtnDecomp.gameObject).For(v => v.activeSelf).To(vm => vm.IsDecomp.Value);
			bindingSet.Bind(BtnDecomp).For(v => v.interactable).To(vm => vm.BtnDecomp.Interactable.Value);
			bindingSet.Bind(BtnDecomp).For(v => v.onClick).To(vm => vm.BtnDecomp.OnBtn);
			bindingSet.Build();
		}
	}
}
