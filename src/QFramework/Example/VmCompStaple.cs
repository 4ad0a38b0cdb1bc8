/*
 * Holds the observable state and button actions behind the compose dialog for one staple item.
 * UpdateVmComp must run before confirm is clicked. It stores the item, fills the texts and icon
 * names, decides whether the effect button shows, and finds the item's list position through
 * GetIndex. Confirm passes the stored item and that position to UiCenter.ComposeStaple. The effect
 * button swaps this dialog for the effect-compose one, filled with the same item.
 */
using System;

namespace QFramework.Example
{

    // Generate Id:ea1cd36b-92aa-492a-907f-e07b41adda50
    public class VmCompStaple : VmBase
    {
        public VmString TxtTitle = new VmString();
        public VmString IconLeft = new VmString();
        public VmString IconRight = new VmString();
        public VmString TxtLeftName = new VmString();
        public VmString TxtRightName = new VmString();
        public VmString TxtTips = new VmString();
        public VmString TxtLeftTip = new VmString();
        public VmString TxtRightTip = new VmString();

        public VmBtn BtnClose = new VmBtn();
        public VmBtn BtnConfirm = new VmBtn();
        public VmBtn BtnEffect = new VmBtn();

        public VmInt StapleId = new VmInt(0);
        public VmInt Index = new VmInt(0);

        private ItemStaple mItem;
        public VmBool IsShowBtnEffect = new VmBool();    
        public VmCompStaple()
        {
     
            BtnClose.DelOnBtn = () => { BlackBg.Pop(); };

            BtnConfirm.DelOnBtn = () =>
            {
                BlackBg.Pop();
                // Relies on mItem and Index from the last UpdateVmComp call.
                UiCenter.Instance.ComposeStaple(mItem,Index.Value,BtnConfirm);
            };
        }

        public void UpdateVmComp(ItemStaple item) {
            RestTxt();
            mItem = item;
            TxtTitle.Value = "合成";

            IconLeft.Value = item.thumb;
            IconRight.Value = item.next_thumb;

            TxtLeftName.Value = string.Format("{0}级",item.level);
            TxtRightName.Value = string.Format("{0}级", item.level+1);
            // With level 3, need_num 2, loss_num 1 and show_probability 50, this reads as
            // consuming 2 level-3 items for one level-4, losing 1 on failure, at 50% success.
            TxtTips.Value =$"消耗{item.need_num}个{item.level}级合成1个{item.level + 1}级\n失败将损失{item.loss_num}个{item.level}级(成功率{item.show_probability}%)" ;

            StapleId.Value = item.staple_id;

            if (StringExtention.IsNotNullAndEmpty(item.next_price_space))
            {
                // Expects a "low-high" range and uses only the upper part, so "100-500" shows
                // Coin2Str(500). A value with no '-' or a non-numeric upper part throws.
                var nextPriceRange =  item.next_price_space.Split('-');        
                TxtTips.Value = $"{item.need_num}个{item.level}级合成1个{item.level + 1}级（可售{DataMng.Instance.Coin2Str(long.Parse(nextPriceRange[1]))}钻石）\n失败将损失{item.loss_num}个{item.level}级(成功率{item.show_probability}%)";
            }

            IsShowBtnEffect.Value = item.is_used_spec;
            // The handler is replaced only when the effect is allowed. Otherwise IsShowBtnEffect
            // hides the button, which keeps whatever handler it had.
            if (item.is_used_spec)
            {
                BtnEffect.DelOnBtn = () => {
                    BlackBg.Pop();

                    BlackBg.Push<UiCompStapleEff>(level: UILevel.Blur);
                
                    VmCenter.GetVm<VmCompStapleEff>().UpdateVmComp(item);

                };
            }
            GetIndex();
        }


        public void RestTxt() {
            TxtLeftTip.Value = "";
            TxtRightTip.Value = "";

            BtnConfirm.Interactable.Value = true;
        }

        /// <summary>
        /// Scans the whole list. If StapleId matches several entries the last index wins, and if it
        /// matches none, Index keeps its previous value.
        /// </summary>
        public void GetIndex() {
            for (int i = 0; i < DataMng.mStaplehouse.data.list.Count; i++)
            {
                if (StapleId.Value == DataMng.mStaplehouse.data.list[i].staple_id)
                {
                    Index.Value = i;
                }
            }
        }
    }

}
