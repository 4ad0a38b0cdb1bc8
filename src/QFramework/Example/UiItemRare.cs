/*
 * Shows a special snack with its thumbnail, its name, and either a price or a description, and
 * handles its sell button. VmItemRare's constructor sets the button handler once, and the handler
 * reads the current item at click time, so it serves whichever item SetItem last stored. A
 * sellable item in stock opens the sell-confirm view with this view model, and every other case
 * shows a toast. UiItemRare binds the three values, the click and the interactable state.
 */
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using CL;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
    public class VmItemRare : VmBase
    {
        public VmString Icon = new VmString();
        public VmString TxtName = new VmString();
        public VmString TxtPrice = new VmString();
        public VmBtn BtnSell = new VmBtn();

        public VmItemRare()
        {
            BtnSell.DelOnBtn = () =>
            {
                // The button is re-enabled at the start of each click, so it stays usable
                // whichever way the click ends.
                BtnSell.SetEnable(true);
                var item = this.mItem as ItemSnackSpecail;
                if (item.is_seller)
                {
                    // A num of zero or less shows a toast instead of the confirm view.
                    if (item.num > 0) VmCenter.GetVm<VmSellConfirm>().ShowUi(this);
                    else Singleton<UiCenter>.Instance.ShowToast("你还没有此小吃");
                }
                else
                {
                    Singleton<UiCenter>.Instance.ShowToast("特效小吃无法售卖");
                }
            };
        }

        public override void SetItem(ItemBase val)
        {
            base.SetItem(val);
            var item = val as ItemSnackSpecail;
            Icon.Value = item.thumb;
            TxtName.Value = item.title;
            // Sellable items show the price inside rich-text colour tags; other items show desc
            // instead.
            if (item.is_seller)
                TxtPrice.Value = string.Format("<color=#79411B>售价:</color><color=#F54640>{0}元</color>", item.price);
            else
                TxtPrice.Value = item.desc;
        }
    }

    public class UiItemRare : UIElement
    {
        private BindingSet<UiItemRare, VmItemRare> bindingSet;
        public AsyncSpriteLoader Icon;
        public Text TxtName;
        public Text TxtPrice;
        public Button BtnSell;

        protected override void OnBeforeDestroy()
        {
        }

        public override string ComponentName
        {
            get { return "UiItemRare"; }
        }

        public override void BindVm(VmBase viewmode)
        {
            base.BindVm(viewmode);
            bindingSet =
                this.CreateBindingSet<UiItemRare, VmItemRare>(viewmode as VmItemRare);
            bindingSet.Bind(Icon).For(v => v.SpriteName).To(vm => vm.Icon.Value);
            bindingSet.Bind(TxtName).For(v => v.text).To(vm => vm.TxtName.Value);
            bindingSet.Bind(TxtPrice).For(v => v.text).To(vm => vm.TxtPrice.Value);
            bindingSet.Bind(BtnSell).For(v => v.onClick).To(vm => vm.BtnSell.OnBtn);
            bindingSet.Bind(BtnSell).For(v => v.interactable).To(vm => vm.BtnSell.Interactable.Value);
            bindingSet.Build();
        }
    }
}
