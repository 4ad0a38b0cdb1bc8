/*
 * Holds the display values of one snack draw option, copied from an ItemSnackDraw in SetItem. Its
 * select button handler is set once, in the constructor.
 */
using UnityEngine;

namespace QFramework.Example
{
    public class VmItemSnackDraw : VmBase
    {
        public VmString Icon = new VmString();
        public VmString TxtName = new VmString();
        public VmBool IsShow = new VmBool();
        public VmFloat Degree = new VmFloat();
        public VmBtn BtnSel = new VmBtn();

        public VmItemSnackDraw()
        {
            
            BtnSel.DelOnBtn = () =>
            {
                VmSnackDraw vmSnackDraw = VmCenter.GetVm<VmSnackDraw>();
                // While the shared draw panel's title still equals this fixed string, a click only
                // re-enables the button. Otherwise the current mItem is passed to the confirmation
                // step.
                if (vmSnackDraw.TxtTitle.Value == "抽取小吃")
                {
                    BtnSel.SetEnable(true);
                }
                else
                {
                    var item = mItem as ItemSnackDraw;


                    VmCenter.GetVm<VmSnackDrawGet>().ShowSelConform(item);
                    BtnSel.SetEnable(true);
                }
            };
        }
        public override void SetItem(ItemBase val)
        {
            base.SetItem(val);

            var item = val as ItemSnackDraw;
            Icon.Value = item.thumb;
            TxtName.Value = item.name;
            IsShow.Value = item.isShow;
            Degree.Value = item.Degree;

        }

    }
}
