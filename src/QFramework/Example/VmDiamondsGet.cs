/*
 * View model for UiDiamondsGet; UpdateVm refills its list from the GetListOut entries of a Diamond
 * result.
 */
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
    public class VmDiamondsGet : VmBase
    {
        public VmList mList = new VmList();
        public VmString TxtAllAchievement = new VmString();

       
        public void UpdateVm(Diamond diamond)
        {
            mList.SetListItem<ItemDiamond, VmItemDiamonds>(diamond.data.GetListOut());
        }
    }
}
