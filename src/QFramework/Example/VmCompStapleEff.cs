/*
 * Backs the effect-compose confirmation dialog with observable texts, icon names and button
 * actions for one staple item. UpdateVmComp stores the item and fills the display values. Both
 * button handlers read that stored item, so UpdateVmComp must run before either is used. Close
 * returns to the regular compose dialog, filled again with the same item. Confirm requests an
 * effect compose through UiCenter.
 */
using System;

namespace QFramework.Example
{

    // Generate Id:95dbcc5e-1a51-41cd-8f5e-e632653b330d
    public class VmCompStapleEff : VmBase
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

        public VmInt StapleId = new VmInt(0);
        public VmInt Index = new VmInt(0);

        private ItemStaple mItem;

        public VmCompStapleEff()
        {

            BtnClose.DelOnBtn = () => {
                BlackBg.Pop();

                BlackBg.Push<UiCompStaple>(level: UILevel.Blur);
                VmCenter.GetVm<VmCompStaple>().UpdateVmComp(mItem);

            };

            BtnConfirm.DelOnBtn = () =>
            {
                BlackBg.Pop();
                // The dialog is already popped when this runs. With 2 owned and used_num 3, a
                // toast appears and nothing is composed; equal counts pass.
                if (DataMng.mStaplehouse.data.user_spec_num < mItem.used_num)
                {
                    UiCenter.Instance.ShowToast("特效水饺数量不足");
                    return;
                }
                UiCenter.Instance.ComposeStapleEff(mItem, BtnConfirm);
            };

        }


        public void UpdateVmComp(ItemStaple item)
        {
            RestTxt();
            mItem = item;
            TxtTitle.Value = "确认";

            IconLeft.Value = item.thumb;
            IconRight.Value = item.next_thumb;

            TxtLeftName.Value = string.Format("{0}级", item.level);
            TxtRightName.Value = string.Format("{0}级", item.level + 1);
            // For used_num 4 and level 2, the tip says 4 effect items will be spent to make 1
            // level-3 item at 100%.
            TxtTips.Value = string.Format("即将消耗{0}个水饺\n100%合成{1}个{2}级", item.used_num, 1, item.level+1);

            if (StringExtention.IsNotNullAndEmpty(item.next_price_space))
            {
                TxtTips.Value = string.Format("即将消耗{0}个水饺\n100%合成{1}个{2}级",item.used_num,1,item.level+1);
              
            }

            StapleId.Value = item.staple_id;
        }


        public void RestTxt()
        {
            TxtLeftTip.Value = "";
            TxtRightTip.Value = "";

            // The confirm button model is handed to ComposeStaplEff, so this resets it to
            // clickable for each newly shown item.
            BtnConfirm.Interactable.Value = true;
        }

    }

}
