/*
 * Shows one snack draw option as an icon, a name, a halo and a select button, all bound to a
 * VmItemSnackDraw. It places itself on an arc using the view model's Degree value, applied through
 * its own Degree property setter.
 */
using Loxodon.Framework.Binding;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
    public class UiItemSnackDraw : UIElement
    {

        BindingSet<UiItemSnackDraw, VmItemSnackDraw> bindingSet;

        public CL.AsyncSpriteLoader Icon;
        public Text TxtName;
        public GameObject Halo;
        public Button BtnSel;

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
                return "UiItemSnackDraw";
            }
        }
        public override void BindVm(VmBase viewmode)
        {
            base.BindVm(viewmode);

            this.bindingSet = this.CreateBindingSet<UiItemSnackDraw, VmItemSnackDraw>(viewmode as VmItemSnackDraw);
            this.bindingSet.Bind(Icon).For(v => v.SpriteName).To(vm => vm.Icon.Value);
            this.bindingSet.Bind(TxtName).For(v => v.text).To(vm => vm.TxtName.Value);
            this.bindingSet.Bind(Halo).For(v => v.activeSelf).To(vm => vm.IsShow.Value);
            // Binds this component's own Degree property, so changes to the view model's Degree
            // move the item.
            this.bindingSet.Bind(this).For(v => v.Degree).To(vm => vm.Degree.Value);
            this.bindingSet.Bind(BtnSel).For(v => v.onClick).To(vm => vm.BtnSel.OnBtn);
            this.bindingSet.Bind(BtnSel).For(v => v.interactable).To(vm => vm.BtnSel.Interactable.Value);
            this.bindingSet.Build();
        }

        /// <summary>
        /// The getter always returns -1. The setter ignores negative angles and leaves the position
        /// unchanged for them.
        /// </summary>
        public float Degree
        {
            get { return -1; }
            set
            {
                if (value < 0)
                    return;
                Vector3 pos = Vector3.zero;
                // Places the item on a circle of radius 350 whose centre sits 350 units below the
                // local origin: 0 degrees gives (0, 0), 90 gives (350, -350) and 180 gives about
                // (0, -700).
                pos.x = 350 * Mathf.Sin(value * Mathf.Deg2Rad);
                pos.y = 350 * Mathf.Cos(value * Mathf.Deg2Rad)-350;
                this.transform.localPosition = pos;
            }
        }
        

    }
}
