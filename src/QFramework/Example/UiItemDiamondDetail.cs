/*
 * List row that shows a remark, a time and an amount, each text bound one way to a
 * VmItemDiamondDetail passed to BindVm.
 */
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
	/// <summary>
	/// Row of the older diamond log.
	/// </summary>
	public class UiItemDiamondDetail : UIElement
	{
		public Text TxtRemark;
		public Text TxtTime;
		public Text TxtNum;

		BindingSet<UiItemDiamondDetail, VmItemDiamondDetail> bindingSet;

		public override string ComponentName
		{
			get { return "UiItemDiamondDetail"; }
		}

		protected override void OnBeforeDestroy()
		{
		}

		public override void BindVm(VmBase viewmode)
		{
			base.BindVm(viewmode);
			// The model is cast with as, so a view model of another type arrives as null. Each
			// call builds a new binding set into the field.
			bindingSet = this.CreateBindingSet<UiItemDiamondDetail, VmItemDiamondDetail>(viewmode as VmItemDiamondDetail);
			bindingSet.Bind(TxtRemark).For(v => v.text).To(vm => vm.TxtRemark.Value);
			bindingSet.Bind(TxtTime).For(v => v.text).To(vm => vm.TxtTime.Value);
			bindingSet.Bind(TxtNum).For(v => v.text).To(vm => vm.TxtNum.Value);
			bindingSet.Build();
		}
	}
}
