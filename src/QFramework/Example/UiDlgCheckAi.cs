/*
 * Moves an image along with a slider and closes through a view model. On init it binds the close
 * button to VmDlgCheckAi and makes ImgPuzzle follow the slider handle horizontally. VmDlgCheckAi
 * pushes and pops the panel through BlackBg, and the remaining hooks do nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using Loxodon.Log;
using DG.Tweening.Core;
using Loxodon.Framework.Binding;
using QFramework;
using Loxodon.Framework.Binding.Builder;

namespace QFramework.Example
{
    public class UiDlgCheckAiData : UIPanelData
    {
    }

    public partial class UiDlgCheckAi : UIPanel
    {
        BindingSet<UiDlgCheckAi, VmDlgCheckAi> bindingSet;

        protected override void ProcessMsg(int eventId, QMsg msg)
        {
        }

        protected override void OnInit(IUIData uiData = null)
        {
            mData = uiData as UiDlgCheckAiData ?? new UiDlgCheckAiData();
            // Close clicks go to that model's BtnClose, whose handler pops the panel from BlackBg.
            bindingSet = this.CreateBindingSet<UiDlgCheckAi, VmDlgCheckAi>(VmCenter.GetVm<VmDlgCheckAi>());
            bindingSet.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
            bindingSet.Build();
            // The listener is added once in OnInit, and each move sets only ImgPuzzle's local x.
            // For example, a handle at x 120 in the parent's space puts the piece at local x 120.
            Slider.onValueChanged.AddListener((float val) =>
            {
                // The handle's world position is taken into the piece's parent space, so the two
                // line up whatever that parent's place and scale.
                ImgPuzzle.LocalPositionX(ImgPuzzle.transform.parent.InverseTransformPoint(Slider.handleRect.GetPosition()).x);
            });
        }

        protected override void OnOpen(IUIData uiData = null)
        {
           
        }

        protected override void OnShow()
        {

        }

        protected override void OnHide()
        {
        }

        protected override void OnClose()
        {
        }
    }
}
