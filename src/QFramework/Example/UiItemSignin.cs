/*
 * Presents one sign-in reward row by binding its text, progress image and accept button to a
 * VmItemSignin. BindVm runs the base binding first, then casts the view model, declares every
 * binding and finishes with Build.
 */
using Loxodon.Framework.Binding;
using UnityEngine;
using UnityEngine.UI;
using QFramework;

namespace QFramework.Example
{
    public class UiItemSignin : UIElement
    {
        BindingSet<UiItemSignin, VmItemSignin> bindingSet;

        public Text TxtSignTask;
        public Text TxtMoney;
        public Text TxtProgress;
        public Image ImgProgress;
        public Image ImgStatus;
        public Button BtnAccept;


        protected override void OnBeforeDestroy()
        {
            
        }
        public override string ComponentName
        {
            get
            {
                return "UiItemSignin";
            }
        }
        public override void BindVm(VmBase viewmode)
        {
            base.BindVm(viewmode);

            // The as cast yields null for a view model of any other type, so callers must pass a
            // VmItemSignin.
            this.bindingSet = this.CreateBindingSet<UiItemSignin, VmItemSignin>(viewmode as VmItemSignin);
            this.bindingSet.Bind(TxtSignTask).For(v => v.text).To(vm => vm.TxtSigntask.Value);
            this.bindingSet.Bind(TxtMoney).For(v => v.text).To(vm => vm.TxtMoney.Value);
            this.bindingSet.Bind(TxtProgress).For(v => v.text).To(vm => vm.TxtProgress.Value);
            this.bindingSet.Bind(ImgProgress).For(v => v.fillAmount).To(vm => vm.ProgressFloat.Value);
            // Visibility targets the progress image's parent object, so the whole bar container
            // hides, not only the fill.
            this.bindingSet.Bind(ImgProgress.transform.parent.gameObject).For(v => v.activeSelf).To(vm => vm.ShowProgress.Value);
            this.bindingSet.Bind(ImgStatus.gameObject).For(v => v.activeSelf).To(vm => vm.ShowInState.Value);
            this.bindingSet.Bind(BtnAccept.gameObject).For(v => v.activeSelf).To(vm => vm.ShowAcceptBtn.Value);
            this.bindingSet.Bind(BtnAccept).For(v => v.onClick).To(vm => vm.BtnAccept.OnBtn);
            this.bindingSet.Bind(BtnAccept).For(v => v.interactable).To(vm => vm.BtnAccept.Interactable.Value);
            // Build comes last so that it covers all the bindings declared above.
            this.bindingSet.Build();
        }
    }
}
