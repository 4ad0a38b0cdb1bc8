/*
 * Backs the purchase-success popup. ShopBuySucceed pushes the panel onto the backdrop stack and
 * fills the name, message and icon from the bought item. Either button hides the panel, re-enables
 * itself and pops the backdrop.
 */
namespace QFramework.Example
{
    public class VmShopBuySucceed : VmBase
    {
        public VmBtn BtnOk = new VmBtn();
        public VmBtn BtnClose = new VmBtn();

        public VmString TxtBuyName = new VmString();
        public VmString TxtBuyTip = new VmString();
        public VmString IconBuy = new VmString();

        public VmShopBuySucceed()
        {
            BtnOk.DelOnBtn = () =>
            {
                UIKit.HidePanel<UiShopBuySucceed>();
                BtnOk.Interactable.Value = true;
                BlackBg.Pop();
            };

            BtnClose.DelOnBtn = () =>
            {
                UIKit.HidePanel<UiShopBuySucceed>();
                BtnClose.Interactable.Value = true;
                BlackBg.Pop();
            };
        }

        public void ShopBuySucceed(ModeItemShop item)
        {
            BlackBg.Push<UiShopBuySucceed>(UILevel.PopUI, null, UILevel.PopUI);
            TxtBuyName.Value = item.name ?? "";
            // A null name leaves just the prefix, since string concatenation treats null as empty.
            TxtBuyTip.Value = "恭喜您已购买了1份" + item.name;
            IconBuy.Value = item.thumb ?? "";
        }
    }

}
