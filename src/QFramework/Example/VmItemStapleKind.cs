/*
 * Fills a category tab's label and type from an ItemStapleKind and sets its toggle handler, which
 * switches the shop's selected staple type.
 */
using System;
using UnityEngine;

namespace QFramework.Example
{
    public class VmItemStapleKind : VmBase
    {
        public override void SetItem(ItemBase val)
        {
            base.SetItem(val);
            ItemStapleKind item = val as ItemStapleKind;

            TxtKind.Value = item.title ?? "";
            TxtType.Value = item.type;

            TogKind.DelOnTog =
                (bool isOn) =>
                {
                    // Acts only when the toggle turns on for a type that is not already selected,
                    // so turning a tab off or reselecting it sends no request. The shared type is
                    // stored first, then the data is fetched and the level list is repositioned.
                    if (isOn && DataMng.StapleStrType != item.type)
                    {
                        DataMng.StapleStrType = item.type;
                        QFramework.Singleton<UiCenter>.Instance.GetStapleData(DataMng.StapleStrType, DataMng.StapleStrLevel);

                        UIKit.GetPanel<UiShopExternView>().ResetLvPos(DataMng.StapleStrLevel,DataMng.mShopStapleKlList.data.level_list.Count);

                       

                    }


                };


        }

        public void UpdataVm()
        {
            
        }


        public VmString TxtKind = new VmString();
        public VmString TxtType = new VmString();
        public VmBool IsSelect = new VmBool();
        public VmTog TogKind = new VmTog(0);




    }
}
