/*
 * Shows the official-account authorization QR and a back button, bound to the shared
 * VmMyWechatAuthen view model. OnInit binds the OathQr loader's SpriteName to the view model's
 * TxtQrUrl, which VmMyWechatAuthen.UpdateVm fills from the server's oauth_qr. The back button's
 * interactable state and click handler come from the view model's BtnBack. The remaining lifecycle
 * hooks do nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using Loxodon.Framework.Binding;



namespace QFramework.Example
{
    // 微信公众号授权界面
    public class UiMyWechatAuthenData : UIPanelData
    {
    }
    public class UiMyWechatAuthen : UIPanel
    {
        public const string Name = "UiMyWechatAuthen";
        public CL.AsyncSpriteLoader OathQr;
        Loxodon.Framework.Binding.Builder.BindingSet<UiMyWechatAuthen, VmMyWechatAuthen> bsMyWechatOath;

        [SerializeField]
        public Button BtnBack;

        protected override void ProcessMsg(int eventId, QMsg msg) { }

        protected override void OnInit(IUIData uiData = null)
        {
            mData = uiData as UiMyWechatAuthenData ?? new UiMyWechatAuthenData();
            bsMyWechatOath = this.CreateBindingSet(VmCenter.GetVm<VmMyWechatAuthen>());
            bsMyWechatOath.Bind(OathQr).For(v => v.SpriteName).To(vm => vm.TxtQrUrl.Value);
            bsMyWechatOath.Bind(BtnBack).For(v => v.interactable).To(vm => vm.BtnBack.Interactable.Value);
            bsMyWechatOath.Bind(BtnBack).For(v => v.onClick).To(vm => vm.BtnBack.OnBtn);
            bsMyWechatOath.Build();
        }

        public UiMyWechatAuthenData Data { get { return mData; } }
        /// <summary>
        /// The setter keeps the base mUIData and the typed field in step. The getter creates the
        /// data lazily, so Data is never null.
        /// </summary>
        private UiMyWechatAuthenData mData { get { return mPrivateData ?? (mPrivateData = new UiMyWechatAuthenData()); } set { mUIData = value; mPrivateData = value; } }
        private UiMyWechatAuthenData mPrivateData;


        protected override void OnOpen(IUIData uiData = null) { }

        protected override void OnShow() { }

        protected override void OnHide() { }

        protected override void OnClose() { }

        protected override void ClearUIComponents()
        {
            BtnBack = null;
            mData = null;
        }
    }
}
