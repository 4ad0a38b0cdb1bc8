/*
 * View model for the diamond detail panel. The back button hides UiDiamondDetail. UpdateVm
 * rebuilds the list from diamondDetail.data.list as ItemDiamondDetail rows.
 */
using UnityEngine;
using UnityEngine.UI;
using QFramework;
using DG.Tweening;
using CL;

namespace QFramework.Example
{
    /// <summary>
    /// 这里填写的注释： 按钮点击事件
    /// </summary>
    public class VmDiamondDetail : VmBase
    {
        public VmBtn BtnBack = new VmBtn();
        public VmList mList = new VmList();

        //构造函数里添加逻辑
        public VmDiamondDetail()
        {
            //按钮的点击事件添加
            BtnBack.DelOnBtn = () =>
            {
                UIKit.HidePanel<UiDiamondDetail>();
                // The button is enabled again straight after hiding, so it works the next time the
                // panel is shown.
                BtnBack.SetEnable(true);
            };
        }

        public void UpdateVm(DiamondDetail diamondDetail)
        {
            mList.SetListItem<ItemDiamondDetail, VmItemDiamondDetail>(diamondDetail.data.list);
        }
    }
}
