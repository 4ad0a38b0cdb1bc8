/*
 * View model for the authorization QR panel. UpdateVm copies oauth_qr from DataMng.mInfoGetMoney
 * into TxtQrUrl. The back handler closes the panel, pops navigation, and re-enables its own
 * button.
 */
using UnityEngine;

namespace QFramework.Example
{
    // 微信公众号授权 虚拟机
    public class VmMyWechatAuthen : VmBase
    {
        public VmString TxtQrUrl = new VmString();
        public VmBtn BtnBack = new VmBtn();
        public VmMyWechatAuthen()
        {
            BtnBack.DelOnBtn = () =>
            {
                UIKit.ClosePanel<UiMyWechatAuthen>();
                Navigation.Pop();
                BtnBack.Interactable.Value = true;
            };
        }
        public void UpdateVm()
        {
            Debug.Log("微信授权二维码：" + DataMng.mInfoGetMoney.data.oauth_qr);
            TxtQrUrl.Value = DataMng.mInfoGetMoney.data.oauth_qr;
        }
    }
}
