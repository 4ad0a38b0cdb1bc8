/*
 * View for one row of a friend visit list, bound to a VmItemFriVisit through a Loxodon binding
 * set. BindVm casts the view model and wires the avatar sprite, name and id texts, crown
 * visibility and both buttons, then calls Build so the bindings take effect.
 */
using UnityEngine;
using UnityEngine.UI;
using QFramework;
using Loxodon.Framework.Views;
using Loxodon.Framework.Binding.Builder;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Contexts;
using Loxodon.Log;


	// Generate Id:2ae2f4ea-7399-4b4e-ba41-2c78f799babd
	public class UiItemFriVisit : UIElement
	{
		public CL.AsyncSpriteLoader Icon;
		public GameObject GoCrown;
		public Text TxtName;
		public Text TxtId;
		public Button BtnHead;
		public Button BtnVisit;
		public Button BtnReVisit;
		
		private BindingSet<UiItemFriVisit, VmItemFriVisit> bsItemFriVisit;
		
		public override string ComponentName
		{
			get { return "UiItemFriVisit";}
		}

		public override void BindVm(VmBase viewmode)
		{
			base.BindVm(viewmode);
			bsItemFriVisit = this.CreateBindingSet<UiItemFriVisit,VmItemFriVisit>(viewmode as VmItemFriVisit);
			bsItemFriVisit.Bind(this.Icon).For(v => v.SpriteName).To(vm => vm.HeadUrl.Value);
			bsItemFriVisit.Bind(this.TxtName).For(v => v.text).To(vm => vm.TxtUserName.Value);
			bsItemFriVisit.Bind(this.TxtId).For(v => v.text).To(vm => vm.TxtuserId.Value);
			bsItemFriVisit.Bind(this.GoCrown.gameObject).For(v => v.activeSelf).To(vm => vm.IsShowCrown.Value);
			bsItemFriVisit.Bind(this.BtnHead).For(v => v.onClick).To((VmItemFriVisit vm) => vm.BtnHead.OnBtn);
			bsItemFriVisit.Bind(this.BtnVisit).For(v => v.onClick).To((VmItemFriVisit vm) => vm.BtnVisit.OnBtn);
			// Both buttons are enabled exactly when IsVisited is true, which VmItemFriVisit sets
			// only when visit_num is above zero.
			bsItemFriVisit.Bind(this.BtnVisit).For(v => v.interactable).To(vm => vm.IsVisited.Value);
			// The re-visit button fires the same BtnVisit command as the visit button; it differs
			// only in being shown or hidden by IsReVisit.
			bsItemFriVisit.Bind(this.BtnReVisit).For(v => v.onClick).To((VmItemFriVisit vm) => vm.BtnVisit.OnBtn);
			bsItemFriVisit.Bind(this.BtnReVisit).For(v => v.interactable).To(vm => vm.IsVisited.Value);
			bsItemFriVisit.Bind(this.BtnReVisit.gameObject).For(v => v.activeSelf).To(vm => vm.IsReVisit.Value);
			bsItemFriVisit.Build();
		}
	}
