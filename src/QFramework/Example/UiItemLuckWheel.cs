/*
 * Shows one lucky-wheel prize. VmItemLuckWheel takes an ItemLuckWheel and sets its thumbnail name
 * and a count text, and BindVm binds those two values to the sprite loader and the Text. Coin
 * prizes get their text from DataMng.CoinRate, and other prizes show the raw number.
 */
using CL;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;

namespace QFramework.Example
{
    public class UiItemLuckWheel : UIElement
    {
        private BindingSet<UiItemLuckWheel, VmItemLuckWheel> bindingSet;
        public AsyncSpriteLoader Icon;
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
                this.CreateBindingSet<UiItemLuckWheel, VmItemLuckWheel>(viewmode as VmItemLuckWheel);
            // Icon.Value holds a sprite name, which the AsyncSpriteLoader receives through its
            // SpriteName property.
            bindingSet.Bind(Icon).For(v => v.SpriteName).To(vm => vm.Icon.Value);
            bindingSet.Bind(TxtNum).For(v => v.text).To(vm => vm.TxtNum.Value);
            bindingSet.Build();
        }
    }

    public class VmItemLuckWheel : VmBase
    {
        public VmString Icon = new VmString();
        public VmString TxtNum = new VmString();

        public override void SetItem(ItemBase val)
        {
            base.SetItem(val);
            var item = val as ItemLuckWheel;
            Icon.Value = item.thumb;
            // Only a sign of exactly "coin" takes the CoinRate path. When CoinRate returns null,
            // the text becomes empty rather than null.
            if (item.sign == "coin")
                TxtNum.Value =
                    DataMng.Instance.CoinRate(item.num) ?? "";
            else
                TxtNum.Value = string.Format("{0}", item.num);
        }
    }
}
