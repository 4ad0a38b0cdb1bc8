/*
 * View model for the cook panel. UpdateVm fills the icon, the name, the price or description, and
 * the ingredient list from an ItemRareFood, then turns FoodId from an id into a list position. The
 * cook button uses the stored item to decide between cooking and a toast.
 */
using UnityEngine;

namespace QFramework.Example
{
    /// <summary>
    /// 这里填写的注释： 按钮点击事件
    /// </summary>
    public class VmCookWin : VmBase
    {
        public VmString Icon = new VmString();
        public VmString TxtName = new VmString();
        public VmString TxtPrice = new VmString();
        public VmBtn BtnClose = new VmBtn();
        public VmBtn BtnCook = new VmBtn();
        public VmList mList = new VmList();

        public VmInt FoodId = new VmInt();

        ItemRareFood mItem;
        
        //构造函数里添加逻辑
        public VmCookWin()
        {
            
            //按钮的点击事件添加
            BtnClose.DelOnBtn = () =>
            {
                BlackBg.Pop();
            };
            
            //按钮的点击事件添加
            BtnCook.DelOnBtn = () =>
            {
                // mItem is set only by UpdateVm, so that call must come before any click.
                if (mItem.is_make == 1)
                {
                    BlackBg.Pop();

                    //烹饪菜肴
                    UiCenter.Instance.CookRareFood(mItem, FoodId.Value, BtnCook);
                }
                else
                {
                    UiCenter.Instance.ShowToast("烹饪所需原料不足");
                    // The button is made interactable again so the player can try again.
                    BtnCook.Interactable.Value = true;
                }
            };
        }
        
        // 更新单个食物显示
        public void UpdateVm(ItemRareFood item)
        {
            mItem = item;
            //给VmString赋值
            Icon.Value = item.thumb;
            TxtName.Value = item.title;
            FoodId.Value = item.id;
            if (item.is_seller == 1)
            {
                // Rich text shows the label in blue and the price in red. For example, price 12
                // shows "售价:" followed by "12元".
                TxtPrice.Value= "<color=#205B97>售价:</color><color=#F54640>" + item.price + "元</color>";
            }
            else
            {
                TxtPrice.Value = item.desc;
            }
            mList.SetListItem<ItemStapleNeed, VmItemStapleNeed>(item.staple_array);
            var panel = UIKit.GetPanel<UiCookWin>();
            // Walks the open UiCookWin's list rows from the end and calls SetPlus(false) on the
            // last active one. Index i is used on mList.Value too, so both lists must keep the
            // same order, and the panel must already exist.
            for (int i = panel.mList.mListItem.Count - 1; i >= 0; i--)
            {
                if (panel.mList.mListItem[i].activeInHierarchy)
                {
                    (mList.Value[i] as VmItemStapleNeed).SetPlus(false);
                    break;
                }
            }

            // Every ingredient view model is greyed, whether or not its row is active.
            for (int i = mList.Value.Count - 1; i >= 0; i--)
            {
                (mList.Value[i] as VmItemStapleNeed).SetGrey(true);
            }
            GetIndex();
        }
        
        /// <summary>
        /// Linear search that replaces the item id in FoodId with its position in
        /// DataMng.mRareFood.data. For example, ids [5, 9, 12] with FoodId 9 give 1. With no match,
        /// the raw id stays, and a second call would read the position as an id.
        /// </summary>
        public void GetIndex()
        {
            for (int i = 0; i < DataMng.mRareFood.data.Count; i++)
            {
                if (FoodId.Value == DataMng.mRareFood.data[i].id)
                {
                    FoodId.Value = i;
                    break;
                }
            }
        }
    }
}
