/*
 * View model for a friend-shop entry. SetItem fills the icon, price and name from a ModeItemShop.
 * A click compares the price with DataMng's FriCoin balance, then either opens the exchange dialog
 * or shows an insufficient-coin toast.
 */
using CL;
using QFramework;
using QFramework.Example;
using UnityEngine;

public class VmItemShopFriend : VmBase
{
    public VmString Icon = new VmString();
    public VmString TxtPrice = new VmString();
    public VmString TxtName = new VmString();
    public VmBtn BtnClick = new VmBtn();

    public VmItemShopFriend()
    {
        BtnClick.DelOnBtn = () =>
        {
            Debug.Log("Click");
            ModeItemShop item = mItem as ModeItemShop;
            // A price equal to the balance still passes, e.g. price 50 with 50 coins opens the
            // dialog.
            if (item.price <= MonoSingleton<DataMng>.Instance.FriCoin)
            {
                VmCenter.GetVm<VmShopBuy>().ShowExchangeCoin(item);
            }
            else
            {
                Singleton<UiCenter>.Instance.ShowToast("友谊金币不足");
            }
        };
    }

    public override void SetItem(ItemBase val)
    {
        base.SetItem(val);
        ModeItemShop item = val as ModeItemShop;
        Icon.Value = item.thumb;
        TxtPrice.Value = item.price.ToString();
        TxtName.Value = $"{item.name}";
    }
}
