/*
 * Displays one staple or fragment entry with an icon, level text and count text, plus a drop-down
 * area that holds the compose and trade buttons, all bound to a VmItemStaple. The view model's
 * IsClick flag, which BtnClick toggles, shows or hides the drop-down area and the small count text
 * together.
 */
using Loxodon.Framework.Binding;
using UnityEngine;
using UnityEngine.UI;
using QFramework;
using TDHttp.Core;

namespace QFramework.Example
{
    public class UiItemStaple : UIElement
    {
        BindingSet<UiItemStaple, VmItemStaple> bindingSet;
        public CL.AsyncSpriteLoader Icon;
        public Text TxtLevel;
        public Text TxtNameAndNum;
        public Text TxtSmallNum;
        public GameObject GoDownArea;
        public Button BtnClick;
        public Button BtnComp;
        public Button BtnTrade;



        private void Awake()
        {

        }
        protected override void OnBeforeDestroy()
        {
            
        }
        public override string ComponentName
        {
            get
            {
                return "UiItemStaple";
            }
        }
        public override void BindVm(VmBase viewmode)
        {
            base.BindVm(viewmode);

            // A view model of another type makes the as cast yield null.
            this.bindingSet = this.CreateBindingSet<UiItemStaple, VmItemStaple>(viewmode as VmItemStaple);

            this.bindingSet.Bind(Icon).For(v => v.SpriteName).To(vm => vm.Icon.Value);
            this.bindingSet.Bind(TxtNameAndNum).For(v => v.text).To(vm => vm.TxtNameAndNum.Value);
            this.bindingSet.Bind(TxtLevel).For(v => v.text).To(vm => vm.TxtLevel.Value);
            this.bindingSet.Bind(BtnClick).For(v => v.onClick).To(vm => vm.BtnClick.OnBtn);
            // BtnComp and BtnTrade each bind interactable as well as onClick, which lets the view
            // model switch them on once an entry is clicked.
            this.bindingSet.Bind(BtnComp).For(v => v.interactable).To(vm => vm.BtnComp.Interactable.Value);
            this.bindingSet.Bind(BtnComp).For(v => v.onClick).To(vm => vm.BtnComp.OnBtn);
            this.bindingSet.Bind(BtnTrade).For(v => v.interactable).To(vm => vm.BtnTrade.Interactable.Value);
            this.bindingSet.Bind(BtnTrade).For(v => v.onClick).To(vm => vm.BtnTrade.OnBtn);

            this.bindingSet.Bind(GoDownArea.gameObject).For(v => v.activeSelf).To(vm => vm.IsClick.Value);
            this.bindingSet.Bind(TxtSmallNum.gameObject).For(v => v.activeSelf).To(vm => vm.IsClick.Value);
            // The small count text shows the same string as the name-and-count label rather than a
            // separate view model field.
            this.bindingSet.Bind(TxtSmallNum).For(v => v.text).To(vm => vm.TxtNameAndNum.Value);

            this.bindingSet.Build();
        }

    }
}
