/*
 * Drives the two-tab friend visit log. Selecting a tab records its index in type, asks UiCenter to
 * show that log, and then has UpdateVm show only the matching scroll list on the open
 * UiFriVisitLog panel. The close button closes that panel.
 */
using System;
using QFramework;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Collections;
using Loxodon.Framework.ViewModels;

namespace QFramework.Example
{
    // Generate Id:6722a6c5-f6a7-4668-9363-7b638709a5c5
    public class VmFriVisitLog : VmPage
    {
        public VmTog Tog1 = new VmTog(1);
        public VmTog Tog2 = new VmTog(2);
        public VmInt type = new VmInt(0);
        public VmBtn BtnClose = new VmBtn();
        public VmString TxtTip = new VmString();
       
        
        
        public VmFriVisitLog()
        {
            BtnClose.DelOnBtn = () =>
            {
                UIKit.ClosePanel<UiFriVisitLog>();
            };
            
            // Tab 1 does not compare against the current type, so switching it on reloads log 1
            // even when it is already selected.
            Tog1.DelOnTog = (bool IsOn) => {
                if (IsOn)
                {
                    type.Value = Tog1.Index;
                    UiCenter.Instance.ShowFriVisitLog(1);
                    UpdateVm();
                }
                
            };
            
            // The second tab acts unless it is already the current one, so it switches from tab 1
            // or from no tab yet.
            Tog2.DelOnTog = (bool IsOn) => {
                if (IsOn)
                {
                    if (type.Value != Tog2.Index)
                    {
                        type.Value = Tog2.Index;
                        UiCenter.Instance.ShowFriVisitLog(2);
                        UpdateVm();                        
                    }
                }
                
            };
        }
        
        public void UpdateVm()
        {
            var ui = UIKit.GetPanel<UiFriVisitLog>();
            
            // Scroll i is active only when type equals i + 1; with type 2, tempScrolls[1] shows
            // and the rest hide, and null or destroyed entries are skipped.
            for (int i = 0; i < ui.tempScrolls.Count; i++)
            {
                if (ui.tempScrolls[i])
                {
                    (ui.tempScrolls[i]).gameObject.SetActive(type.Value == (i + 1));
                }
            }
        }
    }
}
