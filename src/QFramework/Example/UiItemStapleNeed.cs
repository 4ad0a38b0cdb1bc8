/*
 * Needed staple slot in the cooking window, with an icon loaded by sprite name, a level text and
 * two overlays, plus and grey. All are bound one way to a VmItemStapleNeed, and no click handler
 * is bound.
 */
using CL;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
	/// <summary>
	/// One needed staple in the cooking window.
	/// </summary>
	public class UiItemStapleNeed : UIElement
	{
		public AsyncSpriteLoader Icon;
		public Text TxtLevel;
		public GameObject GoPlus;
		public GameObject GoGrey;

		BindingSet<UiItemStapleNeed, VmItemStapleNeed> bindingSet;

		public override string ComponentName
		{
			get { return "UiItemStapleNeed"; }
		}

		protected override void OnBeforeDestroy()
		{
		}

		public override void BindVm(VmBase viewmode)
		{
			base.BindVm(viewmode);
			bindingSet = this.CreateBindingSet<UiItemStapleNeed, VmItemStapleNeed>(viewmode as VmItemStapleNeed);
			bindingSet.Bind(Icon).For(v => v.SpriteName).To(vm => vm.Icon.Value);
			bindingSet.Bind(TxtLevel).For(v => v.text).To(vm => vm.TxtLevel.Value);
			// Plus and grey are separate flags, so the model can show either one, both or neither.
			bindingSet.Bind(GoPlus).For(v => v.activeSelf).To(vm => vm.IsPlus.Value);
			bindingSet.Bind(GoGrey).For(v => v.activeSelf).To(vm => vm.IsGrey.Value);
			bindingSet.Build();
		}
	}
}
