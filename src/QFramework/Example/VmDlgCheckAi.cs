/*
 * View model for UiDlgCheckAi: ShowUi pushes the panel onto BlackBg, and the close button's
 * handler pops it.
 */
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
    public class VmDlgCheckAi : VmBase
    {
        public VmBtn BtnClose = new VmBtn();

        public VmDlgCheckAi()
        {
            BtnClose.DelOnBtn = () =>
            {
                BlackBg.Pop();
            };
        }

        public void ShowUi()
        {
            BlackBg.Push<UiDlgCheckAi>();
        }
    }
}
