/*
 * View model for the user-agreement panel that VmLogin.CheckAgree opens. Agree and disagree set
 * VmLogin's UserAgree to true or false, close the panel and re-enable the login buttons. Close
 * does the same without touching the flag. The service and privacy buttons open the matching web
 * pages.
 */
using CL;
using QFramework;
using QFramework.Example;
using UnityEngine;

public class VmUserAgree : VmBase
{
    public CallBack callBack;

    public VmBtn BtnService = new VmBtn();
    public VmBtn BtnPrivacy = new VmBtn();
    public VmBtn BtnDisAgree = new VmBtn();
    public VmBtn BtnAgree = new VmBtn();
    public VmBtn BtnClose = new VmBtn();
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


    public VmUserAgree()
    {
        BtnService.DelOnBtn = () =>
        {
            Debug.Log("BtnService Click");
            // Unlike the privacy button here and in VmLogin, this push passes UILevel.Common
            // explicitly.
            Navigation.Push<UiWebPage>(UILevel.Common, dataService);
            BtnService.Interactable.Value = true;
        };
        BtnPrivacy.DelOnBtn = () =>
        {
            Debug.Log("BtnPrivacy Click");
            Navigation.Push<UiWebPage>(dataPrivacy);
            BtnPrivacy.Interactable.Value = true;
        };
        BtnDisAgree.DelOnBtn = () =>
        {
            UIKit.HidePanel<UiUserAgree>();
            VmCenter.GetVm<VmLogin>().UserAgree.Value = false;
            VmCenter.GetVm<VmLogin>().ReActiveBtn();
        };
        // Leaves UserAgree as it was, so an earlier agreement still stands.
        BtnClose.DelOnBtn = () =>
        {
            UIKit.HidePanel<UiUserAgree>();
            VmCenter.GetVm<VmLogin>().ReActiveBtn();
        };
        BtnAgree.DelOnBtn = () =>
        {
            UIKit.HidePanel<UiUserAgree>();
            VmCenter.GetVm<VmLogin>().UserAgree.Value = true;
            VmCenter.GetVm<VmLogin>().ReActiveBtn();
        };
    }
    public void ShowUi()
    {
        UIKit.OpenPanel<UiUserAgree>();
    }
}
