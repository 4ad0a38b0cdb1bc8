/*
 * Defines the friendship-coin reward panel and its empty data type. OnInit takes the shared
 * VmDlgTipGetFriCoin from VmCenter and binds the tip text and the get button's click to it. As a
 * result, both the displayed amount and what the click grants come entirely from that view model's
 * ShowUi. The lifecycle hooks do nothing, and ClearUIComponents releases the widgets and the data.
 */
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
namespace QFramework.Example
{
    /// <summary>
    /// Has no fields; it gives the panel a typed data object to pass through its lifecycle.
    /// </summary>
    public class UiDlgTipGetFriCoinData : UIPanelData
    {
    }
	public class UiDlgTipGetFriCoin : UIPanel
    {
        private BindingSet<UiDlgTipGetFriCoin, VmDlgTipGetFriCoin> bindingSet;
        public const string Name = "UiDlgTipGetFriCoin";
        [SerializeField]
        public UnityEngine.UI.Text TxtTips;
        [SerializeField]
        public UnityEngine.UI.Button BtnGet;

        private UiDlgTipGetFriCoinData mPrivateData = null;
        protected override void OnInit(IUIData uiData = null)
        {
            // Uses a new, empty data object when nothing or a different type is passed.
            mData = uiData as UiDlgTipGetFriCoinData ?? new UiDlgTipGetFriCoinData();
            bindingSet = this.CreateBindingSet<UiDlgTipGetFriCoin, VmDlgTipGetFriCoin>(VmCenter.GetVm<VmDlgTipGetFriCoin>());
            bindingSet.Bind(TxtTips).For(v => v.text).To(vm => vm.TxtTips.Value);
            bindingSet.Bind(BtnGet).For(v => v.onClick).To(vm => vm.BtnGet.OnBtn);

            // Must follow both Bind calls for the text and click bindings to take effect.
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
            TxtTips = null;
            BtnGet = null;
            mData = null;
        }
        
        public UiDlgTipGetFriCoinData Data
        {
            get
            {
                return mData;
            }
        }
        
        /// <summary>
        /// Created lazily on read; a write also updates the base mUIData.
        /// </summary>
        private UiDlgTipGetFriCoinData mData
        {
            get
            {
                return mPrivateData ?? (mPrivateData = new UiDlgTipGetFriCoinData());
            }
            set
            {
                mUIData = value;
                mPrivateData = value;
            }
        }
    }
}
