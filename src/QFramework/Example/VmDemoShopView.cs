/*
 * Opens the demo shop panel at common level, then fills its list with one VmItemShop for each
 * ModeItemShop in the shop's data.
 */
using UnityEngine;
using UnityEngine.UI;
using QFramework;
using DG.Tweening;
using CL;

namespace QFramework.Example
{
    public class VmDemoShopView : VmBase
    {
        public VmList mList = new VmList();
        //构造函数里添加逻辑
        public VmDemoShopView()
        {
            
        }
        
        public void UpdateVm(Shop shop)
        {
            UIKit.OpenPanel<UiDemoShopView>(UILevel.Common);
            mList.SetListItem<ModeItemShop, VmItemShop>(shop.data);
        }
    }
}
