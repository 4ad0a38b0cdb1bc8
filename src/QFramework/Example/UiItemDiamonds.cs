/*
 * Connects the widgets of one diamond-task list item to a VmItemDiamonds view model. BindVm casts
 * the given view model, declares one data binding per widget property in a Loxodon binding set,
 * and then builds the set. From then on the texts, the bar fill, button clicks, button
 * interactability and the active state of several objects all follow the view model's observable
 * values, so the view sets none of them itself.
 */
using System.Linq.Expressions;
using UnityEngine;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using Loxodon.Framework.Binding.Contexts;
using Loxodon.Framework.Contexts;
using Loxodon.Framework.Views;
using QFramework.Example;
using UnityRoundRectImageCard;

namespace QFramework.Example
{
	public class UiItemDiamonds : QFramework.UIElement
	{
		
		public CL.AsyncSpriteLoader Icon;
		public UnityEngine.UI.Text Name;
		public UnityEngine.UI.Text RewardDiamondNum;
		/// <summary>
		/// Its fillAmount follows the view model's Bar, which is the finish_num/complete_num ratio,
		/// so 3 of 5 fills it to 0.6.
		/// </summary>
		public UnityEngine.UI.Image Bar;
		public UnityEngine.UI.Button BtnGo;
		public UnityEngine.UI.Button BtnWatch;
		public UnityEngine.UI.Button BtnInvet;
		public UnityEngine.UI.Button BtnGet;
		public UnityEngine.UI.Button BtnIsReceive;
		public UnityEngine.UI.Text TxtProgress;
		public UnityEngine.GameObject ShowBar;
		public UnityEngine.GameObject IconReward;
		public UnityEngine.GameObject TxtReward;
		public UnityEngine.UI.Text TxtTip;
		/// <summary>
		/// Created in BindVm; it holds every binding between this view and its current view model.
		/// </summary>
		private Loxodon.Framework.Binding.Builder.BindingSet<UiItemDiamonds, VmItemDiamonds> bindingSet;

		public override string ComponentName
		{
			get { return "UiItemDiamonds";}
		}

		public override void BindVm(QFramework.VmBase viewmode)
		{
			base.BindVm(viewmode);
			// The direct cast throws InvalidCastException if the view model passed in is a VmBase
			// that is not a VmItemDiamonds.
			bindingSet = this.CreateBindingSet<UiItemDiamonds, VmItemDiamonds>((VmItemDiamonds) viewmode);
			bindingSet.Bind(Icon).For(v => v.SpriteName).To(vm => vm.Icon.Value);
			bindingSet.Bind(Name).For(v => v.text).To(vm => vm.Name.Value);
			bindingSet.Bind(TxtProgress).For(v => v.text).To(vm => vm.TxtProgress.Value);
			bindingSet.Bind(TxtProgress.gameObject).For(v => v.activeSelf).To(vm => vm.ShowTxtProgress.Value);
			bindingSet.Bind(RewardDiamondNum).For(v => v.text).To(vm => vm.RewardDiamondNum.Value);
			bindingSet.Bind(Bar).For(v => v.fillAmount).To(vm => vm.Bar.Value);
			bindingSet.Bind(ShowBar.gameObject).For(v => v.activeSelf).To(vm => vm.ShowBar.Value);
			// Each action button gets three bindings: its click goes to the OnBtn of the matching
			// VmBtn, and its interactable flag and its object's active state go to view model
			// values.
			bindingSet.Bind(BtnGo).For(v => v.onClick).To(vm => vm.BtnGo.OnBtn);
			bindingSet.Bind(BtnGo).For(v => v.interactable).To(vm => vm.BtnGo.Interactable.Value);
			bindingSet.Bind(BtnGo.gameObject).For(v => v.activeSelf).To(vm => vm.ShowBtnGo.Value);
			// BtnIsReceive has only its visibility bound; no click is wired for it.
			bindingSet.Bind(BtnIsReceive.gameObject).For(v => v.activeSelf).To(vm => vm.ShowBtnIsReceive.Value);
			bindingSet.Bind(BtnWatch).For(v => v.onClick).To(vm => vm.BtnWatch.OnBtn);
			bindingSet.Bind(BtnWatch).For(v => v.interactable).To(vm => vm. BtnWatch.Interactable.Value);
			bindingSet.Bind(BtnWatch.gameObject).For(v => v.activeSelf).To(vm => vm.ShowBtnWatch.Value);
			bindingSet.Bind(BtnInvet).For(v => v.onClick).To(vm => vm.BtnInvet.OnBtn);
			bindingSet.Bind(BtnInvet).For(v => v.interactable).To(vm => vm.BtnInvet.Interactable.Value);
			bindingSet.Bind(BtnInvet.gameObject).For(v => v.activeSelf).To(vm => vm.ShowBtnInvet.Value);
			bindingSet.Bind(BtnGet).For(v => v.onClick).To(vm => vm.BtnGet.OnBtn);
			bindingSet.Bind(BtnGet).For(v => v.interactable).To(vm => vm.BtnGet.Interactable.Value);
			bindingSet.Bind(BtnGet.gameObject).For(v => v.activeSelf).To(vm => vm.ShowBtnGet.Value);
			bindingSet.Bind(IconReward.gameObject).For(v => v.activeSelf).To(vm => vm.ShowIconReward.Value);
			bindingSet.Bind(TxtReward.gameObject).For(v => v.activeSelf).To(vm => vm.ShowTxtReward.Value);
			bindingSet.Bind(TxtTip).For(v => v.text).To(vm => vm.TxtTip.Value);
			bindingSet.Bind(TxtTip.gameObject).For(v => v.activeSelf).To(vm => vm.ShowTxtTip.Value);
			// The bindings declared above take effect only once the set is built, so Build must
			// stay the last call.
			bindingSet.Build();
		}
	}
}
