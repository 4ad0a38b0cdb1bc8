/*
 * Holds the state and handlers of a selling page. It has three list models (orders, sale records
 * and rare items), flags for which sub-view is showing, and two toggles that switch between the
 * common and rare tabs. The constructor wires all three buttons and both toggles. Several handlers
 * reach into the UiSellView panel through UIKit.GetPanel, so that panel must be open when they
 * fire. List contents are either passed in (ShowSellLog, UpdateSleeVm) or fetched from the server
 * (UpdateVm, GetListRare), then handed to VmList.SetListItem with item view and item model types.
 */
using System;
using UnityEngine;

namespace QFramework.Example
{
    public class VmSellView : VmPage
    {
        public VmList mOderList = new VmList();
        public VmList mDetailList = new VmList();
        public VmList mListRare = new VmList();
        public VmBtn BtnClose = new VmBtn();
        public VmBtn BtnSellDetail = new VmBtn();
        public VmBtn BtnOder = new VmBtn();
        public VmBool isShowDetail = new VmBool();
        public VmBool isShowOder = new VmBool();
        public VmTog TogCommon = new VmTog(1);
        public VmTog TogRare = new VmTog(2);
        public VmBool isCommon = new VmBool(true);
        public VmBool isRare = new VmBool(false);

        public VmSellView()
        {
            // Closing pops the backdrop and re-enables the button. While DataMng.ShowOpenEffect is
            // still false, it also sets the flag, raises the main screen's FlyBtn and advances the
            // tutorial to step 6, so that part runs only once until the flag is cleared elsewhere.
            this.BtnClose.DelOnBtn = () =>
            {
                BlackBg.Pop();
                BtnClose.SetEnable(true);
                if (!DataMng.ShowOpenEffect)
                {
                    DataMng.ShowOpenEffect = true;
                    VmCenter.GetVm<VmNewGameMain>().FlyBtn.Value = true;
                    VmCenter.GetVm<VmNewGuide>().ShowStep06();
                }
            };

            this.BtnSellDetail.DelOnBtn = () =>
            {
                Debug.Log("售卖记录");
                UiCenter.Instance.ShowSellLog();
                BtnSellDetail.SetEnable(true);
                // Setting both flags together keeps the record and order views mutually exclusive;
                // BtnOder below sets them the other way round.
                isShowDetail.Value = true;
                isShowOder.Value = false;

            };

            this.BtnOder.DelOnBtn = () =>
            {
                Debug.Log("订单");
                BtnOder.SetEnable(true);
                isShowDetail.Value = false;
                isShowOder.Value = true;
                // The panel's temporary scroll object is destroyed before page values are
                // reinitialised on the VmSellView that VmCenter returns.
                GameObject.DestroyImmediate(UIKit.GetPanel<UiSellView>().TempScroll);
                VmCenter.GetVm<VmSellView>().InitPageValue();
            };

            this.TogCommon.DelOnTog = (isOn) =>
            {
                // The toggle reports both on and off, and only the one turning on acts, so each
                // tab switch is handled once.
                if (isOn == true)
                {
                    isCommon.Value = true;
                    isRare.Value = false;
                    UIKit.GetPanel<UiSellView>().TxtCommon.faceColor= new Color32(245, 217, 0, 255);//#F5D900   #FF9E5B
                    UIKit.GetPanel<UiSellView>().TxtRare.faceColor = new Color32(255, 158, 91, 255);
                }
            };

            this.TogRare.DelOnTog = (isOn) =>
            {
                if (isOn == true)
                {
                    isCommon.Value = false;
                    isRare.Value = true;
                    UIKit.GetPanel<UiSellView>().TxtCommon.faceColor = new Color32(255, 158, 91, 255);
                    UIKit.GetPanel<UiSellView>().TxtRare.faceColor = new Color32(245, 217, 0, 255);
                    // Only the rare tab refetches its list on each activation; the common tab
                    // fetches nothing here.
                    GetListRare();
                }
            };
            

        }

        public void ShowSellLog(SellDetail sellDetail)
        {
            mDetailList.SetListItem<ItemSellLog, VmItemSellDetail>(sellDetail.data.list);
        }
        public void UpdateSleeVm(Sell sell)
        {
            mOderList.SetListItem<ItemSell, VmItemSell>(sell.data.list);
        }

        public async void UpdateVm()
        {
            // The reply is kept in DataMng.mSell before it fills the order list.
            DataMng.mSell = await WebUtil.ReqPost<Sell>("shop/sell_list", "");
            mOderList.SetListItem<ItemSell, VmItemSell>(DataMng.mSell.data.list);
        }

        private async void GetListRare()
        {
            var result = await WebUtil.ReqPost<InfoSellSpecail>("staple/seller_order", "");
            // The rare list is replaced only when code equals 1; any other reply leaves mListRare
            // as it was.
            if(result.code == 1)
            {
                mListRare.SetListItem<ItemSnackSpecail, VmItemRare>(result.data);
            }

        }
    }
}
