/*
 * Shows an informational dialog for the jewel draw. VmDlgTipsInfoDraw.ShowUi pushes
 * UiDlgTipsInfoDraw through BlackBg and copies point_str from the draw data into TxtTips. When the
 * panel initialises, it binds its text and close button to that same shared view model from
 * VmCenter. Pressing close pops the BlackBg stack, which dismisses the dialog.
 */
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
namespace QFramework.Example
{
    using CL;
    public class VmDlgTipsInfoDraw : VmBase
    {
        public VmString TxtTips = new VmString();
        public VmBtn BtnClose = new VmBtn();
        /// <summary>
        /// Wires the close action once, at construction, so every later ShowUi reuses the same
        /// handler.
        /// </summary>
        public VmDlgTipsInfoDraw()
        {
            BtnClose.DelOnBtn = () => {
                BlackBg.Pop();
            };
        }
        /// <summary>
        /// Reads point_str on each call, so the dialog reflects the draw data as it is when opened.
        /// </summary>
        public void ShowUi()
        {
            BlackBg.Push<UiDlgTipsInfoDraw>();
            TxtTips.Value = DataMng.mInfoJewelDraw.data.point_str;
        }
    }
    public class UiDlgTipsInfoDrawData : UIPanelData
    {
    }
	public class UiDlgTipsInfoDraw : UIPanel
    {

        public UnityEngine.UI.Text TxtTips;

        public UnityEngine.UI.Button BtnClose;

        private BindingSet<UiDlgTipsInfoDraw, VmDlgTipsInfoDraw> bindingSet;
        public const string Name = "UiDlgTipsInfoDraw";

        private UiDlgTipsInfoDrawData mPrivateData = null;
        protected override void OnInit(IUIData uiData = null)
        {
            // Falls back to an empty data object when no matching data is passed.
            mData = uiData as UiDlgTipsInfoDrawData ?? new UiDlgTipsInfoDrawData();
            // Binds to the view model instance held by VmCenter, the same one whose ShowUi fills
            // TxtTips.
            bindingSet = this.CreateBindingSet<UiDlgTipsInfoDraw, VmDlgTipsInfoDraw>(VmCenter.GetVm<VmDlgTipsInfoDraw>());
            bindingSet.Bind(TxtTips).For(v => v.text).To(vm => vm.TxtTips.Value);
            bindingSet.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);

            // Activates both bindings; it must run after the Bind calls.
            bindingSet.Build();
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

        protected override void ClearUIComponents()
        {
            mData = null;
        }
        
        public UiDlgTipsInfoDrawData Data
        {
            get
            {
                return mData;
            }
        }
        
        /// <summary>
        /// Lazily creates the data object on read; a write also stores the value in the base
        /// mUIData.
        /// </summary>
        private UiDlgTipsInfoDrawData mData
        {
            get
            {
                return mPrivateData ?? (mPrivateData = new UiDlgTipsInfoDrawData());
            }
            set
            {
                mUIData = value;
                mPrivateData = value;
            }
        }
    }
}
