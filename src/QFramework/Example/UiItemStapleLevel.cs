/*
 * Level tab whose label and toggle are bound to a VmItemStapleLevel in BindVm.
 */
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
	/// <summary>
	/// Level tab of the staple market.
	/// </summary>
	public class UiItemStapleLevel : UIElement
	{
		public Text TxtLevel;
		public Toggle Tog;

		BindingSet<UiItemStapleLevel, VmItemStapleLevel> bindingSet;

		public override string ComponentName
		{
			get { return "UiItemStapleLevel"; }
		}

		protected override void OnBeforeDestroy()
		{
		}

		public override void BindVm(VmBase viewmode)
		{
			base.BindVm(viewmode);
			bindingSet = this.CreateBindingSet<UiItemStapleLevel, VmItemStapleLevel>(viewmode as VmItemStapleLevel);
			bindingSet.Bind(TxtLevel).For(v => v.text).To(vm => vm.TxtLevel.Value);
			bindingSet.Bind(Tog).For(v => v.onValueChanged).To(vm => vm.TogLevel.OnTog);
			// This binding is two-way: onValueChanged writes a user click back to IsOn, and a
			// model change to IsOn moves the toggle. The line above also sends each change to
			// OnTog.
			bindingSet.Bind(Tog).For(v => v.isOn, v => v.onValueChanged).To(vm => vm.TogLevel.IsOn.Value).TwoWay();
			bindingSet.Build();
		}
	}
}
