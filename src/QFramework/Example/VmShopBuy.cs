/*
 * Drives the shared purchase popup for three flows: buying a shop item, buying a staple order, and
 * exchanging friendship coins. Each entry method fills the texts for its item and replaces the
 * single ShopBuyCallBack closure that the buy button runs, so the latest entry call wins. The two
 * buy flows hide the popup, pop the backdrop, check the diamond balance and then hand the request
 * to WebCenter. The exchange flow pops the backdrop, posts the request itself and updates the
 * balances from the reply. Closing hides the panel, pops the backdrop and resets the texts.
 */
using System;
using UnityEngine;

namespace QFramework.Example
{

    public class VmShopBuy : VmBase
    {
        public ModeItemShop itemShop;
        public ItemShopStaple itemStaple;
        CallBack ShopBuyCallBack;

        //原模型数据
        private ModeItemShop mData;

        public VmString TxtTitle = new VmString();
        public VmString TxtNeedNum = new VmString();
        public VmString TxtBuyTip = new VmString();
        public VmString TxtImgBuy = new VmString();

        public VmBtn BtnBuy = new VmBtn();
        public VmBtn BtnClose = new VmBtn();

        /// <summary>
        /// Position of itemStaple in the current staple list; it is sent with the staple purchase
        /// request.
        /// </summary>
        public VmInt StapleIndex = new VmInt(0); //记录当前是哪条数据

        public VmShopBuy()
        {
            BtnBuy.DelOnBtn = () =>
            {
                if (ShopBuyCallBack != null) //判断回调是否为空
                {
                    ShopBuyCallBack();//调用回调
                }
            };
            BtnClose.DelOnBtn = () =>
            {
                UIKit.HidePanel<UiShopBuy>();
                BlackBg.Pop();
                ResetTxt();
                BtnClose.Interactable.Value = true;
            };
        }

        public void ShopBuy(ModeItemShop item)
        {
            ResetTxt();
            this.itemShop = item;
            this.TxtImgBuy.Value = itemShop.thumb;
            TxtNeedNum.Value = item.name ?? "";
            TxtBuyTip.Value = string.Format("花费：{0}钻石", item.price);
            // The previous closure is dropped, so the buy button only ever acts on the item passed
            // in the latest call.
            ShopBuyCallBack = null;
            ShopBuyCallBack = () =>
            {
                UIKit.HidePanel<UiShopBuy>();
                BlackBg.Pop();
                // Affordability is checked when Buy is pressed, against the balance at that
                // moment. If diamonds are short, the button is re-enabled and a toast is shown.
                // Otherwise the button and the goods id go to WebCenter.
                if (DataMng.Instance.FJewel < itemShop.price)
                {                
                    BtnBuy.SetEnable(true);
                    UiCenter.Instance.ShowToast("钻石不足");
                    return;
                }

                WebCenter.ReqShopBuy(BtnBuy, itemShop.goods_id);
            };
        }

        public void ShopBuyStaple(ItemShopStaple item)
        {
            ResetTxt();
            this.itemStaple = item;
            this.TxtImgBuy.Value = itemStaple.thumb;
            // Example: staple_level 3 and staple_name X give "3级X".
            TxtNeedNum.Value = string.Format("{0}级{1}", item.staple_level, item.staple_name);
            TxtBuyTip.Value = string.Format("花费：{0}钻石", item.seller_price);

            // This must run after itemStaple is set, because GetIndex matches against its
            // order_sn.
            GetIndex();

            ShopBuyCallBack = null;
            ShopBuyCallBack = () =>
            {
                UIKit.HidePanel<UiShopBuy>();
                BlackBg.Pop();
                // The closure uses the captured item parameter, not the itemStaple field, so a
                // later call cannot change the price checked here.
                if (DataMng.Instance.FJewel < item.seller_price)
                {
                    BtnBuy.SetEnable(true);
                    UiCenter.Instance.ShowToast("钻石不足");
                    return;
                }

                // StapleIndex.Value is read when Buy is pressed, not when the popup was filled.
                WebCenter.ReqShopBuyStaple(BtnBuy, item, StapleIndex.Value);
            };
        }

        public void ResetTxt()
        {
            TxtTitle.Value = "购买";
            TxtImgBuy.Value = "";
            TxtNeedNum.Value = "";
            TxtBuyTip.Value = "";
            TxtBuyTip.Value = "";
        }


        /// <summary>
        /// Scans the list stored under DataMng.CurStapleKey for entries whose order_sn equals
        /// itemStaple's. If several match, the last one wins; for order_sn values [a, b, a] and
        /// item a, StapleIndex becomes 2. If nothing matches, StapleIndex keeps its previous value.
        /// </summary>
        public void GetIndex()
        {
            for (int i = 0; i < DataMng.DicInfoShopStapleList[DataMng.CurStapleKey].data.list.Count; i++)
            {
                if (itemStaple.order_sn == DataMng.DicInfoShopStapleList[DataMng.CurStapleKey].data.list[i].order_sn)
                {
                    StapleIndex.Value = i;
                }
            }
        }


        public void ShowExchangeCoin(ModeItemShop data)
        {
            mData = data;
            // Unlike the two buy flows, this method pushes the popup onto the backdrop stack
            // itself.
            BlackBg.Push<UiShopBuy>(UILevel.PopUI, null, UILevel.PopUI);
            
            this.TxtTitle.Value = "兑换";
            this.TxtImgBuy.Value = data.thumb;
            TxtNeedNum.Value = data.name.ToString();
            TxtBuyTip.Value = string.Format("花费：{0}友谊金币", data.price);
            ShopBuyCallBack = null;
            ShopBuyCallBack = () =>
            {
                BlackBg.Pop();

                // 请求兑换
                ReqCompose();
                
            };
        }


        private async void ReqCompose()
        {
            // Reads mData, so ShowExchangeCoin must have run first; for id 5 the args are
            // good_id=5, passed through ExternMethod.GetJsonArgs.
            string args = string.Format("good_id={0}", mData.id);
            Debug.Log(args);
            var result = await WebUtil.Instance.RequestPost<InfoFriCompose>("integral/give_goods", ExternMethod.GetJsonArgs(args));
            // The button is re-enabled whether or not the exchange succeeds. On success, the
            // friendship coin and diamond totals are replaced from the reply, and add_coin is
            // added to gold.
            BtnBuy.SetEnable(true);
            if (result.success )
            {
                DataMng.Instance.FriCoin = result.data.current_fcoin;
                DataMng.Instance.FJewel = result.data.current_diamond;//钻石
                DataMng.Instance.AddCoin(result.data.add_coin);//金币

                UiCenter.Instance.ShowToast("兑换成功");
            }
        }
    }
}
