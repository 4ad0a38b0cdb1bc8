/*
 * View model for phone login with a verification code. BtnVerifyCode checks the phone number,
 * requests a code, and stores a callBack that registers with the phone and code. BtnConfirmLogin
 * checks both fields and runs that callBack, so a code must be requested first. The callback given
 * to ReqVerifyCode starts the countdown at 60, and each mDelUpdataTips call lowers it and updates
 * the resend label.
 */
using CL;
using QFramework;
using QFramework.Example;
using UnityEngine;

public class VmLoginPhone : VmBase
{
    public VmBtn BtnConfirmLogin = new VmBtn();
    public VmBtn BtnVerifyCode = new VmBtn();
    public VmBtn BtnResetPw = new VmBtn();
    public VmString TxtPhone = new VmString();
    public VmString TxtCode = new VmString();
    public VmString TxtPhonePw = new VmString();
    public VmString TxtPhonePwInput = new VmString();
    public VmString TxtVerifyCode = new VmString();
    public VmFloat MyTimer = new VmFloat();
    public VmInt Count = new VmInt(0);
    public VmBool IsShowTips = new VmBool();
    CallBack callBack;

    public VmLoginPhone()
    {
        TxtPhonePwInput.Value = "请输入验证码";
        TxtPhonePw.Value = "验证码";
        TxtVerifyCode.Value = "获取验证码";
        // Read once at construction, so the flag reflects the global params loaded by then.
        IsShowTips.Value = !DataMng.mGlobalParams.data.is_apple_login;
        BtnConfirmLogin.DelOnBtn = () =>
        {
            Debug.Log("确认登陆");
            if (string.IsNullOrEmpty(TxtPhone.Value))
            {
                Singleton<UiCenter>.Instance.ShowToast("手机号不能为空");
                BtnConfirmLogin.Interactable.Value = true;
                return;
            }
            if (string.IsNullOrEmpty(TxtCode.Value))
            {
                Singleton<UiCenter>.Instance.ShowToast("验证码不能为空");
                BtnConfirmLogin.Interactable.Value = true;
                return;
            }
            // callBack stays null until a code is requested, so confirming first only shows a
            // toast.
            if (callBack == null)
            {
                Singleton<UiCenter>.Instance.ShowToast("请先获取验证码");
                BtnConfirmLogin.Interactable.Value = true;
                return;
            }
            callBack();

        };
        BtnVerifyCode.DelOnBtn = () =>
        {
            Debug.Log("验证码登陆");
            
            if (string.IsNullOrEmpty(TxtPhone.Value))
            {
                Singleton<UiCenter>.Instance.ShowToast("手机号不能为空");
                BtnVerifyCode.Interactable.Value = true;
                return;
            }

            Debug.Log(TxtPhone.Value + ">>>>>>>>");
            WebCenter.ReqVerifyCode(TxtPhone.Value, "3", "0", BtnVerifyCode,
                new CallBack(() =>
                {
                    Count.Value = 60;
                    MyTimer.Value = 1;
                }));

            // Assigned as soon as the request is sent, not when it replies. It reads TxtPhone and
            // TxtCode when run, so the values at confirm time are used.
            callBack = () =>
            {
                WebCenter.ReqSmsRegister(TxtPhone.Value, TxtCode.Value, "0", BtnConfirmLogin);
            };

        };
        BtnResetPw.DelOnBtn = () =>
        {
            Debug.Log("忘记密码");
        };



    }

    public void mDelUpdataTips()
    {
        // From 60, successive calls show 59 down to 1 with the button disabled. The call that
        // finds 1 re-enables the button and restores the label, leaving Count at 1.
        if (Count.Value == 1)
        {
            BtnVerifyCode.Interactable.Value = true;
            TxtVerifyCode.Value = "获取验证码";
        }
        else
        {
            Count.Value = Count.Value - 1;
            TxtVerifyCode.Value = string.Format("{0}s可重发", Count.Value);
            BtnVerifyCode.Interactable.Value = false;
        }
    }


}
