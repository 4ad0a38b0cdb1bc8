/*
 * View model for the login screen. Each login button runs its action through CheckAgree, which
 * opens the UiUserAgree panel instead while UserAgree is false. VmUserAgree sets that flag and
 * re-enables the buttons through ReActiveBtn. The service and privacy buttons open web pages
 * without the agreement check. ShowLogin sets which login groups are visible from DataMng's global
 * params, then opens the login panel.
 */
using CL;
using QFramework;
using QFramework.Example;
using UnityEngine;

public class VmLogin : VmBase
{
    public VmBtn BtnLogin = new VmBtn();
    public VmBtn BtnPhone = new VmBtn();
    public VmBtn BtnTourist = new VmBtn();
    public VmBtn BtnAndroidPhone = new VmBtn();

    public VmBtn BtnService = new VmBtn();
    public VmBtn BtnPrivacy = new VmBtn();

    public VmBool WechatShow = new VmBool(true);
    public VmBool AndShow = new VmBool();
    public VmBool IosShow = new VmBool();
    public VmBool UserAgree = new VmBool();
    public VmString TxtCode = new VmString();

    /// <summary>
    /// The URL is joined with WebUtil.domain once, when this view model is constructed.
    /// </summary>
    UiWebPageData dataService = new UiWebPageData
    {
        urlOrHtml = 0,
        title = "服务协议",
        strUrl = WebUtil.domain + "index/index/text?sign=agreement"
    };

    UiWebPageData dataPrivacy = new UiWebPageData
    {
        urlOrHtml = 0,
        title = "隐私政策",
        strUrl = WebUtil.domain + "index/index/text?sign=privacy_policy"
    };

    public VmLogin()
    {
        BtnLogin.DelOnBtn = () =>
        {
            CheckAgree(() =>
            {
                MonoSingleton<BridgeAndroid>.Instance.WeChatLogon("");
            }); 
        };

        BtnPhone.DelOnBtn = () =>
        {
            CheckAgree(() =>
            {
                Navigation.Push<UiLoginPhone>(UILevel.Common, null);
                // Re-enables the button after pushing the page. BtnLogin's action leaves its own
                // flag unchanged.
                BtnPhone.Interactable.Value = true;
            });
         };
        BtnAndroidPhone.DelOnBtn = () =>
        {
            CheckAgree(() =>
            {
                Navigation.Push<UiLoginPhone>(UILevel.Common, null);
                BtnAndroidPhone.Interactable.Value = true;
            });
        };

        BtnTourist.DelOnBtn = () =>
        {
            CheckAgree(() =>
            {
                // Tourist login registers with a random 28-character string from
                // CLMath.GetRandomString as the first argument.
                WebCenter.ReqAppleRegister(CLMath.GetRandomString(28, true, true, true, false, ""),"");
                BtnTourist.Interactable.Value = true;
            });
        };

        BtnService.DelOnBtn = () =>
        {
            Debug.Log("BtnService Click");
            Navigation.Push<UiWebPage>(dataService);
            BtnService.Interactable.Value = true;
        };
        BtnPrivacy.DelOnBtn = () =>
        {
            Debug.Log("BtnPrivacy Click");
            Navigation.Push<UiWebPage>(dataPrivacy);
            BtnPrivacy.Interactable.Value = true;
        };

    }

    public void CheckAgree(CallBack callBack = null)
    {
        // Without agreement the callback is dropped, not queued, so the user must press the button
        // again after agreeing.
        if(UserAgree.Value == false)
        {
            UIKit.OpenPanel<UiUserAgree>();
            return;
        }
        if(callBack != null)
        {
            callBack();
        }
    }

    public void ReActiveBtn()
    {
        BtnLogin.Interactable.Value = true;
        BtnPhone.Interactable.Value = true;
        BtnTourist.Interactable.Value = true;
        BtnAndroidPhone.Interactable.Value = true;
    }
    public void ShowLogin()
    {
        WechatShow.Value = true;
        // The phone group shows when either is_apple_login or is_open_mobile is set; IosShow is
        // always cleared here.
        AndShow.Value = DataMng.mGlobalParams.data.is_apple_login || DataMng.mGlobalParams.data.is_open_mobile;
        IosShow.Value = false;
        UIKit.OpenPanel<UiLogin>();
    }
}
