/*
 * View model for a sale authentication dialog with two modes. UpdateNameVm asks for a real name;
 * on apply it stores the name in ModelUser and submits the sale for OrderId. UpdateWxVm shows a
 * WeChat authorization QR from a sell result. Both buttons start non-interactable: BtnClose
 * becomes usable in either mode, BtnApply only in name mode.
 */
using GameFramework;
using QFramework;
using QFramework.Example;
using UnityEngine;

public class VmSellAuthen : VmBase
{
    public VmBtn BtnClose = new VmBtn();
    public VmString TxtName = new VmString();
    public VmBtn BtnApply = new VmBtn();
    public VmString ImgUrl = new VmString();
    public VmString TxtTip = new VmString();
    public VmBool IsName = new VmBool();
    public VmBool IsWx = new VmBool();
    public VmInt OrderId = new VmInt(0);
    public VmSellAuthen()
    {
        BtnClose.Interactable.Value = false;
        BtnClose.DelOnBtn = () =>
        {
            BlackBg.Pop();
            BtnClose.Interactable.Value = true;
        };
        BtnApply.Interactable.Value = false;
        TxtTip.Value = "";
    }

    public void UpdateNameVm()
    {
        IsName.Value = true;
        IsWx.Value = false;
        TxtTip.Value = "为避免机器人作弊，降低全平台的广告收益。\n请填写真实姓名，并完成一次微信提现。";
        BtnClose.Interactable.Value = true;
        BtnApply.Interactable.Value = true;
        BtnApply.DelOnBtn = () =>
        {
            Debug.Log("确认提交实名");
            MonoSingleton<ModelUser>.Instance.UserRealname = TxtName.Value;
            // The overlay is popped before the request is sent, so the dialog closes whatever the
            // outcome.
            BlackBg.Pop();
            WebCenter.ReqSellOK(BtnApply, OrderId.Value, MonoSingleton<ModelUser>.Instance.UserRealname);
        };

    }

    public void UpdateWxVm(SellResult info)
    {
        IsName.Value = false;
        IsWx.Value = true;
        TxtTip.Value = "请用微信扫码进行微信授权";
        ImgUrl.Value = info.data.oauth_qr;
        BtnClose.Interactable.Value = true;
        BtnClose.DelOnBtn = () =>
        {
            BlackBg.Pop();
            BtnClose.Interactable.Value = true;
        };
    }

}
