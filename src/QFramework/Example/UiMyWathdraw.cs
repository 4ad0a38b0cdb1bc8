/*
 * Binds the withdrawal result panel's widgets to the shared VmMyWathdraw view model, which it
 * takes from VmCenter. OnInit builds a single binding set covering the status, tips, amount and
 * fee texts. It also binds the visibility of the status image and the Wechat and Ali labels, plus
 * the interactable state and click handler of both buttons. Every other lifecycle hook is empty,
 * so the view model alone drives what is shown. ClearUIComponents drops the widget references and
 * the panel data.
 */
using UnityEngine;
using UnityEngine.UI;
using Loxodon.Framework.Binding;

// 我的钱包 提现成功界面
namespace QFramework.Example
{
    public class UiMyWathdrawData : UIPanelData
    {
    }
    public class UiMyWathdraw : UIPanel
    {
        public const string Name = "UiMyWathdraw";
        Loxodon.Framework.Binding.Builder.BindingSet<UiMyWathdraw, VmMyWathdraw> bsMyWithdraw;

        [SerializeField]
        public Button BtnBack;
        [SerializeField]
        public Image ImgStatus;
        [SerializeField]
        public Text TxtStatus;
        [SerializeField]
        public Text TxtTips;
        [SerializeField]
        public Text TxtWithdrawNum;
        [SerializeField]
        public Text TxtFeeNum;
        [SerializeField]
        public Text TxtWechat;
        [SerializeField]
        public Text TxtAli;
        [SerializeField]
        public Button BtnDone;

        protected override void ProcessMsg(int eventId, QMsg msg) { }

        protected override void OnInit(IUIData uiData = null)
        {
            // When the caller passes nothing, or data of another type, a fresh empty data object
            // is used instead.
            mData = uiData as UiMyWathdrawData ?? new UiMyWathdrawData();
            bsMyWithdraw = this.CreateBindingSet(VmCenter.GetVm<VmMyWathdraw>());
            bsMyWithdraw.Bind(TxtStatus).For(v => v.text).To(vm => vm.TxtStatus.Value);
            bsMyWithdraw.Bind(TxtTips).For(v => v.text).To(vm => vm.TxtTips.Value);
            bsMyWithdraw.Bind(TxtWithdrawNum).For(v => v.text).To(vm => vm.TxtWithdrawNum.Value);
            bsMyWithdraw.Bind(TxtFeeNum).For(v => v.text).To(vm => vm.TxtFeeNum.Value);
            bsMyWithdraw.Bind(ImgStatus.gameObject).For(v => v.activeSelf).To(vm => vm.IsSuccess.Value);
            bsMyWithdraw.Bind(BtnDone).For(v => v.interactable).To(vm => vm.BtnDone.Interactable.Value);
            bsMyWithdraw.Bind(BtnDone).For(v => v.onClick).To(vm => vm.BtnDone.OnBtn);
            bsMyWithdraw.Bind(BtnBack).For(v => v.interactable).To(vm => vm.Btnback.Interactable.Value);
            bsMyWithdraw.Bind(BtnBack).For(v => v.onClick).To(vm => vm.Btnback.OnBtn);
            bsMyWithdraw.Bind(TxtWechat.gameObject).For(v => v.activeSelf).To(vm => vm.IsWechat.Value);
            bsMyWithdraw.Bind(TxtAli.gameObject).For(v => v.activeSelf).To(vm => vm.IsAli.Value);
            // The Bind calls above only declare the bindings. Build makes them take effect, so it
            // has to come after all of them.
            bsMyWithdraw.Build();
        }

        public UiMyWathdrawData Data { get { return mData; } }
        /// <summary>
        /// The setter writes the base mUIData and the typed copy together, which keeps them in
        /// step. The getter creates an object on first read, so Data never returns null.
        /// </summary>
        private UiMyWathdrawData mData { get { return mPrivateData ?? (mPrivateData = new UiMyWathdrawData()); } set { mUIData = value; mPrivateData = value; } }
        private UiMyWathdrawData mPrivateData;


        protected override void OnOpen(IUIData uiData = null) { }

        protected override void OnShow() { }

        protected override void OnHide() { }

        protected override void OnClose() { }

        protected override void ClearUIComponents()
        {
            BtnBack = null;
            ImgStatus = null;
            TxtStatus = null;
            TxtTips = null;
            TxtWithdrawNum = null;
            TxtFeeNum = null;
            TxtWechat = null;
            TxtAli = null;
            BtnDone = null;
            // This nulls both mUIData and mPrivateData. A later read of Data then creates a new
            // empty object.
            mData = null;
        }
    }

}
