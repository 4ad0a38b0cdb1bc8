/*
 * Shows a number on a wheel item. VmItemJewelWheel turns an ItemArrList's num into text, and
 * BindVm links that text to TxtNum through a Loxodon binding set.
 */
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;

namespace QFramework.Example
{
    public class UiItemJewelWheel : UIElement
    {
        private BindingSet<UiItemJewelWheel, VmItemJewelWheel> bindingSet;
        public UnityEngine.UI.Text TxtNum;

        private void Awake()
        {
        }

        protected override void OnBeforeDestroy()
        {
        }

        public override string ComponentName
        {
            get { return "UiItemLuckWheel"; }
        }

        public override void BindVm(VmBase viewmode)
        {
            base.BindVm(viewmode);
            bindingSet =
                this.CreateBindingSet<UiItemJewelWheel, VmItemJewelWheel>(viewmode as VmItemJewelWheel);
            // This is a one-way binding, so each change to TxtNum.Value is written to the Text's
            // text. The bindings declared here take effect once Build is called.
            bindingSet.Bind(TxtNum).For(v => v.text).To(vm => vm.TxtNum.Value);
            bindingSet.Build();
        }
    }

    public class VmItemJewelWheel : VmBase
    {
        public VmString TxtNum = new VmString();

        public override void SetItem(ItemBase val)
        {
            base.SetItem(val);
            var item = val as ItemArrList;
            // The "{0}" format prints num as it is, so 25 becomes "25".
            TxtNum.Value = string.Format("{0}", item.num);
        }
    }
}
