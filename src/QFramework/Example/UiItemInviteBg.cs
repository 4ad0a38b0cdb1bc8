/*
 * Selectable list row: a thumbnail loaded by sprite name, a selection mark and a button, all bound
 * in BindVm to the row's view model.
 */
using UnityEngine;
using UnityEngine.UI;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using CL;
using QFramework;

namespace QFramework.Example
{
	/// <summary>
	/// Row of the invite poster's background list, bound to a VmItemInviteBg.
	/// </summary>
	public class UiItemInviteBg : UIElement
	{
		BindingSet<UiItemInviteBg, VmItemInviteBg> bindingSet;

		public AsyncSpriteLoader Thumb;
		public GameObject ImgSelect;
		public Button BtnSel;

		protected override void OnBeforeDestroy()
		{
		}

		public override string ComponentName
		{
			get { return "UiItemInviteBg"; }
		}

		public override void BindVm(VmBase viewmode)
		{
			base.BindVm(viewmode);
			bindingSet = this.CreateBindingSet<UiItemInviteBg, VmItemInviteBg>(viewmode as VmItemInviteBg);
			bindingSet.Bind(Thumb).For(v => v.SpriteName).To(vm => vm.Thumb.Value);
			// The mark changes only when the model's IsSelect changes. A click on BtnSel reaches
			// the model through OnBtn and sets nothing in the view directly.
			bindingSet.Bind(ImgSelect).For(v => v.activeSelf).To(vm => vm.IsSelect.Value);
			bindingSet.Bind(BtnSel).For(v => v.interactable).To(vm => vm.BtnSel.Interactable.Value);
			bindingSet.Bind(BtnSel).For(v => v.onClick).To(vm => vm.BtnSel.OnBtn);
			bindingSet.Build();
		}
	}
}
