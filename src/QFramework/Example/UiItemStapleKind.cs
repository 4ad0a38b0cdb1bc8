/*
 * Draws one staple category tab: a label and a toggle bound to a VmItemStapleKind. Toggle changes
 * call the view model's handler, and the toggle state syncs both ways with the view model's
 * TogKind.Interactable flag. Two colour properties recolour the label when they are set to true.
 */
using Loxodon.Framework.Binding;
using UnityEngine;
using UnityEngine.UI;
using TD.UI;
using UnityEngine.Events;

namespace QFramework.Example
{
    public class UiItemStapleKind : UIElement
    {
        public Text TxtKind;
        public Toggle Tog;

        BindingSet<UiItemStapleKind, VmItemStapleKind> bindingSet;

        public void Clear()
        {
            // After Clear, the colour setters would dereference a null label, so they must not be
            // used afterwards.
            TxtKind = null;
        }

        public override string ComponentName
        {
            get
            {
                return "UiItemStapleKind";
            }
        }

        private void Awake()
        {
            
        }
        
        protected override void OnBeforeDestroy()
        {

        }
        public override void BindVm(VmBase viewmode)
        {
            base.BindVm(viewmode);
            this.bindingSet = this.CreateBindingSet<UiItemStapleKind, VmItemStapleKind>(viewmode as VmItemStapleKind);
            this.bindingSet.Bind(TxtKind).For(v => v.text).To(vm => vm.TxtKind.Value);
            this.bindingSet.Bind(Tog).For(v => v.onValueChanged).To(vm => vm.TogKind.OnTog);
            // TwoWay with onValueChanged as the update event writes the toggle's isOn back into
            // the view model whenever the user flips it.
            this.bindingSet.Bind(Tog).For(v => v.isOn, v => v.onValueChanged).To(vm => vm.TogKind.Interactable.Value).TwoWay();


            this.bindingSet.Build();
        }



        public bool SetTogColorOn
        {
            get { return true; }
            set
            {
                // Only a true value recolours the label; false is ignored, and the getter always
                // reports true.
                if (value)
                {
                    TxtKind.color = new Color32(217, 245, 254, 255);
                }
            }
        }

        public bool SeTogColorOff
        {
            get { return true; }
            set
            {
                if (value)
                {
                    TxtKind.color = new Color32(36, 85, 108, 255);
                }
            }
        }



    }
}
