/*
 * Asks the player to confirm spending points on the jewel lucky wheel. ShowUi stores the required
 * points, pushes UiDlgTipsOnDraw and formats the prompt. The panel binds that prompt, both buttons
 * and the get button's interactable state to the shared VmDlgTipsOnDraw. Pressing get closes the
 * dialog, then either shows a toast about insufficient points or starts the wheel draw.
 */
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
namespace QFramework.Example
{
    using CL;
    public class VmDlgTipsOnDraw : VmBase
    {
        /// <summary>
        /// Point cost of the pending draw; ShowUi sets it and the get handler reads it.
        /// </summary>
        int need_point;
        public VmString TxtTips = new VmString();

        public VmBtn BtnClose = new VmBtn();

        public VmBtn BtnGet = new VmBtn();
        public VmDlgTipsOnDraw()
        {
            BtnClose.DelOnBtn = () => {
                BlackBg.Pop();
            };
            BtnGet.DelOnBtn = () => {
                BtnGet.SetEnable(true);
                // The dialog is popped before either outcome, so the toast or the wheel appears
                // without it.
                BlackBg.Pop();
                // Compares against the user's point total at click time, not at ShowUi time. For
                // example, a cost of 100 with 80 points held shows the toast, while a cost of 100
                // with 100 held starts the draw.
                if(need_point > DataMng.mInfoJewelDraw.data.user_point)
                {
                    UiCenter.Instance.ShowToast("积分不足");
                }
                else
                {
                    VmCenter.GetVm<VmLuckyWheelJewel>().StartDraw();
                }
            };
        }
        /// <summary>
        /// integrals is the point cost; it is shown in the prompt and also kept for the check made
        /// on click.
        /// </summary>
        public void ShowUi(int integrals)
        {
            need_point = integrals;
            BlackBg.Push<UiDlgTipsOnDraw>();
            // Wraps the cost in a rich-text color tag, and a line break puts the wheel name on a
            // second line.
            TxtTips.Value = string.Format("即将消耗<color=#FC351B>{0}</color>分开启\n初级大转盘",integrals);
        }
    }
    public class UiDlgTipsOnDrawData : UIPanelData
    {
    }
	public class UiDlgTipsOnDraw : UIPanel
    {
        private BindingSet<UiDlgTipsOnDraw, VmDlgTipsOnDraw> bindingSet;
        public const string Name = "UiDlgTipsOnDraw";
        [SerializeField]
        public UnityEngine.UI.Button BtnClose;
        [SerializeField]
        public AsyncSpriteLoader Icon;
        [SerializeField]
        public UnityEngine.UI.Text TxtGetNum;
        [SerializeField]
        public UnityEngine.UI.Button BtnGet;

        private UiDlgTipsOnDrawData mPrivateData = null;
        protected override void OnInit(IUIData uiData = null)
        {
            mData = uiData as UiDlgTipsOnDrawData ?? new UiDlgTipsOnDrawData();
            bindingSet = this.CreateBindingSet<UiDlgTipsOnDraw, VmDlgTipsOnDraw>(VmCenter.GetVm<VmDlgTipsOnDraw>());
            // The view model's TxtTips drives the TxtGetNum widget; Icon is declared but not
            // bound.
            bindingSet.Bind(TxtGetNum).For(v => v.text).To(vm => vm.TxtTips.Value);
            bindingSet.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
            bindingSet.Bind(BtnGet).For(v => v.onClick).To(vm => vm.BtnGet.OnBtn);
            // The get button's interactable state follows the view model's Interactable value.
            bindingSet.Bind(BtnGet).For(v => v.interactable).To(vm => vm.BtnGet.Interactable.Value);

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
            BtnClose = null;
            Icon = null;
            TxtGetNum = null;
            BtnGet = null;
            mData = null;
        }
        
        public UiDlgTipsOnDrawData Data
        {
            get
            {
                return mData;
            }
        }
        
        private UiDlgTipsOnDrawData mData
        {
            get
            {
                return mPrivateData ?? (mPrivateData = new UiDlgTipsOnDrawData());
            }
            set
            {
                mUIData = value;
                mPrivateData = value;
            }
        }
    }
}
