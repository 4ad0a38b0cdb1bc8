/*
 * Wraps the game's server calls in methods on one singleton, most of them async void so callers
 * fire them and move on. Each method builds a request argument, posts it to a named route through
 * WebUtil, WebUtil.Instance or ToolsHttp, and awaits a typed reply. When the reply's code is 1 or
 * its success flag is set, the method writes returned values into DataMng, ModelUser or a view
 * model taken from VmCenter. Buttons passed in are usually re-enabled when the reply arrives, so
 * callers disable them before calling. The login methods share one sequence: read the stored user,
 * copy in the new id and token, save it, hand the token to both HTTP helpers, then send
 * EventProcedure for PdLoading.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using QFramework;
using DG.Tweening;
using UnityEngine.UI;
using System;
using Newtonsoft.Json;
using System.Threading.Tasks;
using System.Net.Sockets;
using QFramework.Example;

/// <summary>
/// Holds no fields of its own. Every method reads and writes state kept in DataMng, ModelUser,
/// BlackBg, Navigation or view models, so instances and statics act on the same shared data.
/// </summary>
public class WebCenter : Singleton<WebCenter>
{
    /// <summary>
    /// The constructor is private, so the only instance is the one the Singleton&lt;WebCenter&gt;
    /// base provides through Instance.
    /// </summary>
    private WebCenter() { }
    /// <summary>
    /// Nothing needs setting up on first access, because the class keeps no state.
    /// </summary>
    public override void OnSingletonInit() { }

    #region 广告报告
    /// <summary>
    /// 广告点击上报
    /// </summary>
    async public static void ReqAdsClick(int type, string ads, int num)
    {
        // The key=value string is turned into the request argument by ExternMethod.GetJsonArgs.
        // For example, type 2, ads "a1" and num 3 give "type=2&ads_id=a1&click_num=3".
        string paramJson = string.Format("type={0}&ads_id={1}&click_num={2}",
            type, ads, num);
        InfoTiny info = await WebUtil.PostSlience<InfoTiny>("ads/click", ExternMethod.GetJsonArgs(paramJson));
        // The server's is_spite flag is copied into DataMng only on success. A failed reply leaves
        // the previous flag in place.
        if (info.success)
        {
            DataMng.Instance.is_spite = info.data.is_spite;
        }
    }

    /// <summary>
    /// 广告推送上报
    /// </summary>
    async public static void ReqAdsPush(int type, string ads, string code, string msg)
    {
        // The IsNull guard skips the replace when there is no message.
        if (!msg.IsNull())
        {
            // Double quotes are stripped before msg is joined into the argument string for
            // GetJsonArgs, so a message of "err" (with its quotes) is sent as err.
            msg = msg.Replace("\"", "");
        }    
        string paramJson = string.Format("type={0}&ads_id={1}&code={2}&msg={3}",
            type, ads, code, msg);
        InfoTiny info = await WebUtil.PostSlience<InfoTiny>("ads/push", ExternMethod.GetJsonArgs(paramJson));
        if (info.success)
        {
            DataMng.Instance.is_spite = info.data.is_spite;
        }
    }

    #endregion

    async public static void ReqWechatRegister(string code,int client_type,string phone_model,string sys_version)
    {
        // Hand-built JSON, where the doubled braces are format escapes for the literal { and }.
        // phone_model and sys_version are filled from SystemInfo.deviceModel and
        // SystemInfo.operatingSystem.
        string paramJson = string.Format("{{\"code\":\"{0}\",\"client_type\":{1},\"phone_model\":\"{2}\",\"sys_version\":\"{3}\"}}",
            code,client_type, SystemInfo.deviceModel, SystemInfo.operatingSystem);

        // This is the only login here sent through ToolsHttp.PostRepeat. The Apple, SMS and
        // password logins go through WebUtil.Instance.RequestPost.
        InfoWechatRegister register = await ToolsHttp.PostRepeat<InfoWechatRegister>("user/wechat_register", paramJson);
        Debug.Log(register);
        // Code 1 marks a successful login. Any other code changes nothing: the stored user, the
        // tokens and the current screen all stay as they were.
        if (1 == register.code)
        {
            // The saved record is read back first, so fields other than user_id and user_token
            // keep their stored values when the record is saved again.
            CL.DataBase.Read(ref DataMng.Instance.mUserInfo);
            DataMng.Instance.mUserInfo.user_id = register.data.userinfo.user_id;
            DataMng.Instance.mUserInfo.user_token = register.data.userinfo.user_token;
            CL.DataBase.Save(DataMng.Instance.mUserInfo);

            // ToolsHttp and WebUtil each keep their own copy of the token, so both are set before
            // any later request goes out.
            ToolsHttp.UserToken = WebUtil.user_token = register.data.userinfo.user_token;
            // The id is set twice: through SetUserId as a number, and as a string in
            // DataMng.UserID on the next line.
            DataMng.SetUserId(register.data.userinfo.user_id);
            DataMng.UserID = register.data.userinfo.user_id.ToString();
            // The procedure change is sent last, after the id and token are stored, so the loading
            // procedure starts with the new session in place.
            TypeEventSystem.Send<EventProcedure>(new EventProcedure { Procedure = typeof(PdLoading) });
        }
    }

    async public static void ReqAppleRegister(string apple_id, string user_nickname)
    {
        int client_type = 0;
        // The format indexes are not in order. {4} is the nickname, {2} and {3} are the device
        // model and OS, and head_img is always sent empty. client_type is fixed at 0.
        string paramJson = string.Format("{{\"apple_id\":\"{0}\",\"client_type\":{1}," +
            "\"head_img\":\"\",\"user_nickname\":\"{4}\",\"phone_model\":\"{2}\",\"sys_version\":\"{3}\"}}",
            apple_id, client_type, SystemInfo.deviceModel, SystemInfo.operatingSystem, user_nickname);

        InfoWechatRegister register = await WebUtil.Instance.RequestPost<InfoWechatRegister>("user/user_apple_login", paramJson);
        // On code 1 this runs the same login sequence as ReqWechatRegister, with UserID set before
        // SetUserId instead of after it.
        if (1 == register.code)
        {
            CL.DataBase.Read(ref DataMng.Instance.mUserInfo);
            DataMng.Instance.mUserInfo.user_id = register.data.userinfo.user_id;
            DataMng.Instance.mUserInfo.user_token = register.data.userinfo.user_token;
            CL.DataBase.Save(DataMng.Instance.mUserInfo);

            ToolsHttp.UserToken = WebUtil.user_token = register.data.userinfo.user_token;
            DataMng.UserID = register.data.userinfo.user_id.ToString();
            DataMng.SetUserId(register.data.userinfo.user_id);
            TypeEventSystem.Send<EventProcedure>(new EventProcedure { Procedure = typeof(PdLoading) });
        }
    }
    /// <summary>
    /// 短信登录
    /// </summary>
    async public static void ReqSmsRegister(string mobile,string code="",string type="",VmBtn btn = null)
    {
        int client_type = 0;
        // head_img and user_nickname are sent as empty strings through placeholders {4} and {5}.
        // client_type is fixed at 0, and code and type default to empty strings when the caller
        // leaves them out.
        string paramJson = string.Format("{{\"mobile\":\"{0}\",\"code\":\"{1}\",\"type\":\"{2}\",\"client_type\":{3}," +
            "\"head_img\":\"{4}\",\"user_nickname\":\"{5}\",\"phone_model\":\"{6}\",\"sys_version\":\"{7}\"}}",
            mobile,code, type, client_type, "", "", SystemInfo.deviceModel, SystemInfo.operatingSystem);
        Debug.Log(paramJson);
        InfoWechatRegister register = await WebUtil.Instance.RequestPost<InfoWechatRegister>("user/user_mobile_login", paramJson);
        Debug.Log(register);
        // On code 1 the SMS page is popped first, then the shared login sequence runs.
        if (1 == register.code)
        {
            Navigation.Pop();

            CL.DataBase.Read(ref DataMng.Instance.mUserInfo);
            DataMng.Instance.mUserInfo.user_id = register.data.userinfo.user_id;
            DataMng.Instance.mUserInfo.user_token = register.data.userinfo.user_token;
            CL.DataBase.Save(DataMng.Instance.mUserInfo);

            ToolsHttp.UserToken = WebUtil.user_token = register.data.userinfo.user_token;

            DataMng.UserID = register.data.userinfo.user_id.ToString();
            DataMng.SetUserId(register.data.userinfo.user_id);
            TypeEventSystem.Send<EventProcedure>(new EventProcedure { Procedure = typeof(PdLoading) });


            // Unlike the other logins, this path also hides UiLogin and asks UiCenter for
            // ReqTDFKInfo after sending the procedure event.
            UIKit.HidePanel<UiLogin>();
            UiCenter.Instance.ReqTDFKInfo();
            // The button is re-enabled on both branches. The null-conditional call skips it when
            // no button was given.
            btn?.SetEnable(true);
        }
        else
        {
            btn?.SetEnable(true);
        }
    }

    /// <summary>
    /// 手机密码登录
    /// </summary>
    async public static void ReqPhonePwLogin(string mobile, string password, VmBtn btn = null)
    {
        int client_type = 0;
        // The password route receives the raw key=value string, without GetJsonArgs, while the
        // other login routes send JSON text.
        string paramJson = string.Format("mobile={0}&password={1}&client_type={2}&phone_model={3}&sys_version={4}",
            mobile, password, client_type, SystemInfo.deviceModel, SystemInfo.operatingSystem);
        InfoWechatRegister register = await WebUtil.Instance.RequestPost<InfoWechatRegister>("user/user_name_login", paramJson);
        Debug.Log(register);
        // A successful password login pops the page and runs the same stored-user and token
        // sequence as the other logins.
        if (1 == register.code)
        {
            Navigation.Pop();

            CL.DataBase.Read(ref DataMng.Instance.mUserInfo);
            DataMng.Instance.mUserInfo.user_id = register.data.userinfo.user_id;
            DataMng.Instance.mUserInfo.user_token = register.data.userinfo.user_token;
            CL.DataBase.Save(DataMng.Instance.mUserInfo);

            ToolsHttp.UserToken = WebUtil.user_token = register.data.userinfo.user_token;
            DataMng.UserID = register.data.userinfo.user_id.ToString();
            DataMng.SetUserId(register.data.userinfo.user_id);
            TypeEventSystem.Send<EventProcedure>(new EventProcedure { Procedure = typeof(PdLoading) });
        }
        else
        {
            // Every non-1 code is shown as the same wrong-password toast, whatever reason the
            // server gave.
            UiCenter.Instance.ShowToast("密码错误，请重试");
            // The button is re-enabled only on failure, because on success the page has already
            // been popped.
            if (btn != null)
                btn.Interactable.Value = true;
        }
    }
    /// <summary>
    /// 请求短信验证码
    /// </summary>
    /// <param name="mobile"></param>
    /// <param name="type"></param>
    async public static void ReqVerifyCode(string mobile, string type,string is_test, VmBtn btn = null, CallBack callBack = null)
    {
        // mobile, type and is_test are inserted without quotes. The body is only valid JSON when
        // each is a bare numeric or boolean literal; for example, type "1" and is_test "0" give
        // "type":1,"is_test":0.
        string paramJson = "{\"mobile\":"+mobile+ ",\"type\":" + type + ",\"is_test\":" + is_test + "}";
        InfoWechatRegister register = await WebUtil.Instance.RequestPost<InfoWechatRegister>("getverifycode/get_code_v2", paramJson);
        Debug.Log(register);
        // On success the button stays disabled and callBack runs after the toast. Re-enabling the
        // button is then up to the caller.
        if (1 == register.code)
        {
            UiCenter.Instance.ShowToast("验证码发送成功");
            callBack?.Invoke();
        }
        else if (btn != null)
            btn.Interactable.Value = true;
    }

    /// <summary>
    /// 请求短信验证码(绑定手机号)
    /// </summary>
    /// <param name="mobile"></param>
    async public static void ReqBindCode(string mobile, VmBtn btn = null, CallBack callBack = null)
    {
        // mobile is inserted without quotes here as well, so it must be a bare number for the body
        // to parse as JSON.
        string paramJson = "{\"mobile\":" + mobile + "}";
        InfoBase bind = await WebUtil.Instance.RequestPost<InfoBase>("getverifycode/get_new_code", paramJson);
        Debug.Log(bind);
        // A failed request only re-enables the button. A successful one shows the toast and runs
        // callBack, leaving the button disabled.
        if (1 == bind.code)
        {
            UiCenter.Instance.ShowToast("验证码发送成功");
            callBack?.Invoke();
        }
        else
        {
            if (btn != null)
                btn.Interactable.Value = true;
        }
    }
    /// <summary>
    /// 绑定手机号
    /// </summary>
    /// <param name="mobile"></param>
    async public static void ReqBindPhone(string  mobile,string  code, VmBtn btn = null)
    {
        // Unlike the code requests above, mobile and code are quoted here, so they are sent as
        // JSON strings.
        string paramJson = "{\"mobile\":\"" + mobile + "\",\"code\":\"" + code + "\"}";
        Debug.Log(paramJson);
        InfoBase bind = await WebUtil.Instance.RequestPost<InfoBase>("user/bind_mobile", paramJson);
        Debug.Log(bind);
        if (1 == bind.code)
        {
            // On success the server's own message is shown, the bound number is stored in the
            // cached user info, and the settings view refreshes from that cache before the page is
            // popped.
            UiCenter.Instance.ShowToast(bind.msg);
            DataMng.mInfoUser.data.mobile = mobile;
            VmCenter.GetVm<VmMySetting>().UpdateVm();
            Navigation.Pop();
            if (btn != null)
                btn.Interactable.Value = true;
        }
        else
        {
            if (btn != null)
                btn.Interactable.Value = true;
        }
    }

    #region 自媒体部分
    async public static void ReqMyShareLink()
    {
        InfoShareLink msg = await WebUtil.Instance.RequestPost<InfoShareLink>("useraddons/binding_relationship", "");
    }
    /// <summary>
    /// An instance method, unlike most here, so callers go through WebCenter.Instance.
    /// </summary>
    async public void AsyncShareLink(VmBtn btn,int id)
    {
        // The background id is sent as bg_id through the raw key=value string.
        string paramJson = string.Format("bg_id={0}", id);
        InfoShareLink msg = await WebUtil.Instance.RequestPost<InfoShareLink>("useraddons/my_share_link", paramJson);
        // The button is re-enabled before the success check, so it comes back on failure too.
        btn.SetEnable(true);
        if (msg.success)
        {
            // Only the share_path is kept. ModelUser holds it for whichever view reads
            // MyShareLink.
            ModelUser.Instance.MyShareLink = msg.data.share_path;
        }
    }
    async public void OpenThirdTask(VmBtn btn = null)
    {
        // oaid获取
        var jo = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
        DataMng.Instance.mOaid = jo.Call<string>("GetOaid");
        DataMng.Instance.mDeviceID = jo.Call<string>("GetDeviceId");
        // Awaited so that MoneyTaskToken is refreshed before OpenMoneyTask reads it. If the token
        // request fails, the token already held in DataMng is passed on.
        await ReqIndexGetToken(DataMng.Instance.mDeviceID, DataMng.Instance.mOaid);
        BridgeAndroid.Instance.OpenMoneyTask(ModelUser.Instance.UserId, DataMng.Instance.MoneyTaskToken);
        if (btn != null)
            btn.SetEnable(true);
    }
    async public void OpenYuwan(VmBtn btn = null,string url = "")
    {
        if (btn != null)
            btn.Interactable.Value = true;
    }
    #endregion
    /// <summary>
    /// Returns Task instead of void so that OpenThirdTask can await it and see the new token.
    /// </summary>
    async public static Task ReqIndexGetToken(string device_id,string oaid)
    {
        //获取Token
        string paramJson = "device_id=" + device_id+ "&oaid=" + oaid;
        InfoTiny msg = await WebUtil.Instance.RequestPost<InfoTiny>("index/get_token", paramJson);
        if (msg.success)
        {
            // The token is stored only on success and is read by OpenThirdTask.
            DataMng.Instance.MoneyTaskToken = msg.data.token;
        }
    }
    async public static void SkipNovice()
    {
        InfoTiny msg = await WebUtil.Instance.RequestPost<InfoTiny>("index/skip_novice", "");
        if (msg.success)
        {
            // is_novice is cleared only after the server accepts the skip.
            DataMng.Instance.is_novice = false;
        }
    }
    async public static void ReqGetCoinSumAds(int type)
    {
        // The reward ad id is looked up in AdsMgr's two-dimensional IdReward table, indexed by the
        // type argument and the current AdsTypeReward. AdsTypeReward is also sent as the source.
        string paramJson = string.Format("watch_ads={0}&ads_id={1}&source={2}",
            1, AdsMgr.Instance.IdReward[type, AdsMgr.Instance.AdsTypeReward], AdsMgr.Instance.AdsTypeReward);
    }

    /// <summary>
    /// 开始购买食材发包
    /// </summary>
    async public static void ReqShopBuy(IBtn btn, int goodId)
    {
        // ParamTiny is a shared parameter bag. Only the fields set here are meant for this route,
        // and param.ToJson produces the request body.
        ParamTiny param = new ParamTiny();
        param.good_id = goodId;
        var result = await WebUtil.Instance.RequestPost<ShopBuy>("shop/buy_foods", param.ToJson());
        // The button is re-enabled before the result is checked, so it returns on failure as well
        // as success.
        btn.SetEnable(true);
        if (result.code == 1)
        {
            // The diamond total is replaced by the server's figure, while coins are increased by
            // the returned add_coin delta.
            DataMng.Instance.FJewel = result.data.current_diamond;
            DataMng.Instance.AddCoin(result.data.add_coin);
            CL.MonoSingleton<CL.AudioManager>.Instance.PlaySound(CL.AudioManager.AudioType.EffectShopBuy);
        }
        // The server's message is shown on every outcome, success or not.
        UiCenter.Instance.ShowToast(result.msg);
    }
    /// <summary>
    /// 购买今日特价食材
    /// </summary>
    async public static void ReqShopBuyStaple(IBtn btn, ItemShopStaple item, int index = 0)
    {
        string paramJson = "order_sn=" + item.order_sn;
        // Staple purchases use the order_sn of the displayed item, sent through GetJsonArgs.
        var result = await WebUtil.Instance.RequestPost<ShopBuy>("staple/staple_buy", ExternMethod.GetJsonArgs(paramJson));
        btn.SetEnable(true);
        if (result.code == 1)
        {
            DataMng.Instance.FJewel = result.data.current_diamond;
            DataMng.Instance.AddCoin(result.data.add_coin);
            CL.MonoSingleton<CL.AudioManager>.Instance.PlaySound(CL.AudioManager.AudioType.EffectShopBuy);
            // The index is checked against the cached list for CurStapleKey before removal. For
            // example, with 3 items an index of 3 removes nothing, but the view is still refreshed
            // on the next line.
            if (index < DataMng.DicInfoShopStapleList[DataMng.CurStapleKey].data.list.Count)
            {
                DataMng.DicInfoShopStapleList[DataMng.CurStapleKey].data.list.RemoveAt(index);
            }

            // The view is rebuilt from the cached entry for the current staple key, so it reflects
            // the removal above.
            VmCenter.GetVm<VmShopExternView>().UpdateStapleListVm(DataMng.DicInfoShopStapleList[DataMng.CurStapleKey]);
        }

        UiCenter.Instance.ShowToast(result.msg);
    }

    /// <summary>
    /// 批量购买今日特价食材
    /// </summary>
    async public static void ReqShopBatchBuyStaple(IBtn btn, ItemShopStaple item, int count)
    {
        // count is sent as num alongside the order, for example "order_sn=A7&num=5".
        string paramJson = "order_sn=" + item.order_sn + "&num=" + count;
        var result = await WebUtil.Instance.RequestPost<ShopBuy>("staple/staple_buy", ExternMethod.GetJsonArgs(paramJson));
        btn.SetEnable(true);
        if (result.code == 1)
        {
            // Closes the top BlackBg layer before applying the balances. Unlike the single
            // purchase, a failed batch shows no toast.
            BlackBg.Pop();
            DataMng.Instance.FJewel = result.data.current_diamond;
            DataMng.Instance.AddCoin(result.data.add_coin);
            CL.MonoSingleton<CL.AudioManager>.Instance.PlaySound(CL.AudioManager.AudioType.EffectShopBuy);
            // Several orders may have been bought, so the cached list is dropped and fetched again.
            DataMng.DicInfoShopStapleList.Remove(DataMng.CurStapleKey);
            // The list is fetched again by the item's staple_type and staple_level. Those values
            // come from the item passed in, not from CurStapleKey.
            UiCenter.Instance.GetStapleData(item.staple_type, item.staple_level);
            UiCenter.Instance.ShowToast(result.msg);
        }
    }

    #region 收购含基零食
    async public static void ReqSellOK(IBtn btn,int oderId, string real_name)
    {
        // The sell tip is hidden and the success tip pushed before the request is sent, so the
        // user sees the pending state while waiting.
        UIKit.HidePanel<UiSellTip>();
        BlackBg.Push<UiSellSuccedTip>(UILevel.PopUI);
        ParamTiny param = new ParamTiny();       
        param.order_id = oderId;
        param.real_name = real_name;
        SellResult sell = await WebUtil.Instance.RequestPost<SellResult>("shop/buy_order", param.ToJson());
        switch (sell.code)
        {
            // The success tip is replaced by the authentication panel, which is filled from the
            // reply itself.
            case -300://未绑定微信
                btn.SetEnable(true);
                BlackBg.Pop();
                BlackBg.Push<UiSellAuthen>(UILevel.PopUI);
                VmCenter.GetVm<VmSellAuthen>().UpdateWxVm(sell);
                break;
            case 1:
                btn.SetEnable(true);
                // Success marks the user as authenticated in the cached sell data, then moves the
                // tip from waiting to done.
                DataMng.mSell.data.authentication = 1;
                VmCenter.GetVm<VmSellView>().UpdateVm();
                VmCenter.GetVm<VmSellSuccedTip>().IsWait.Value = false;
                VmCenter.GetVm<VmSellSuccedTip>().IsDone.Value=true;
                // Setting is_show_visit to 1 later decides which friendship view AsyncApplyChannel
                // updates.
                DataMng.Instance.HomeIndex.data.is_show_visit = 1;
                BridgeAndroid.Instance.onEventPurchase("money");
                break;
            // For any other code the tip is popped and the server's message is shown.
            default:
                btn.SetEnable(true);
                BlackBg.Pop();
                UiCenter.Instance.ShowToast(sell.msg);
                break;
        }
    }
    async public static void ReqSellLog()
    {
        ParamTiny param = new ParamTiny();
        // Asks for the first page with seven entries. The reply replaces DataMng.mSellDetail
        // whether or not it succeeds.
        param.page = 1;
        param.pagesize = 7;
        DataMng.mSellDetail = await WebUtil.Instance.RequestPost<SellDetail>("shop/sell_log_v2", param.ToJson());
        if (DataMng.mSellDetail.code == 1)
        {
            VmCenter.GetVm<VmSellView>().ShowSellLog(DataMng.mSellDetail);
        }
    }
    #endregion

    /// <summary>
    /// 首页访客红点
    /// </summary>
    async public static void ReqIndexRidership()
    {
        // Same route and page size as ReqSellLog, but the argument is built through GetJsonArgs
        // instead of ParamTiny.
        string paramJson = string.Format("page={0}&pagesize={1}", 1, 7);
        DataMng.mSellDetail = await WebUtil.Instance.RequestPost<SellDetail>("shop/sell_log_v2", ExternMethod.GetJsonArgs(paramJson));
        if (DataMng.mSellDetail.code == 1)
        {
            VmCenter.GetVm<VmSellView>().ShowSellLog(DataMng.mSellDetail);
        }
    }

    /// <summary>
    /// 八方来人-摆摊雇佣请求
    /// </summary>
    public static void ReqBoothHire(DataBooth mData)
    {
        // Works locally, without a request. The rent is taken off through AddCoin with a negative
        // amount, for example rent 500 gives AddCoin(-500).
        DataMng.Instance.AddCoin(-mData.rent);

        // A hired booth starts at level 1 with status true. mData is then stored at index
        // mData.type in both the home data and the saved user booth list.
        mData.status = true;
        mData.level = 1;
        VmCenter.GetVm<VmBoothGet>().ShowBoothGet(mData);
        DataMng.Instance.HomeIndex.data.booth[mData.type] = mData;
        DataMng.Instance.mUserInfo.boothList[mData.type] = mData;
        // Saved at once, so the hire is kept even if no later save happens.
        CL.DataBase.Save(DataMng.Instance.mUserInfo);

        // Guide steps 1 and 4 each hide their own guide overlay. Any other step leaves the guide
        // as it is.
        switch (DataMng.mUserData.StepCurNovice)
        {
            case 1:
                VmCenter.GetVm<VmNewGuide>().HideStep01();
                break;
            case 4:
                VmCenter.GetVm<VmNewGuide>().HideStep03();
                break;

        }
    }

    /// <summary>
    /// 八方来人-摆摊升级请求
    /// </summary>
    async public static void ReqBoothUp(DataBooth mData)
    {

        // The upgrade request carries no arguments. On success only TooCoin is refreshed from the
        // reply.
        InfoBoothUpgrade result = await WebUtil.ReqPost<InfoBoothUpgrade>("booth/upgrade", "");
        if (result.success)
        {
            DataMng.Instance.TooCoin = result.data.too_coin;
        }
    }

    #region 幸运大翻牌/额外获得
    /// <summary>
    /// 大翻牌-额外获得一次
    /// </summary>
    async public static void ReqLuckWheelAdd(VmBtn btn, string id)
    {
        ParamTiny param = new ParamTiny();
        param.ads_id = id;
        // The ads_type string tells the shared report/adsup_v2 route which reward this ad view is
        // for.
        param.ads_type = "draw_addtimes";
        InfoTiny result = await WebUtil.PostSlience<InfoTiny>("report/adsup_v2", param.ToJson());
        btn.SetEnable(true);
        // Tests code == 1, while ReqBoothAddDoubleSec tests success. CheckForAds receives the
        // reply data in both cases.
        if (result.code==1)
        {
            DataMng.Instance.CheckForAds(result.data);           
        }
    }

    /// <summary>
    /// 八方来人-摆摊-增加双倍收取
    /// </summary>
    async public static void ReqBoothAddDoubleSec(IBtn btn, string id)
    {
        ParamTiny param = new ParamTiny();
        param.ads_id = id;
        param.ads_type = "double_earntime";
        // This body is built with Unity's JsonUtility.ToJson, where the other requests here use
        // param.ToJson.
        InfoTiny result = await WebUtil.PostSlience<InfoTiny>("report/adsup_v2", JsonUtility.ToJson(param));
        btn.SetEnable(true);
        if (result.success)
        {
            DataMng.Instance.CheckForAds(result.data);
        }
    }

    #endregion

    /// <summary>
    /// 女郎-抽取食材请求(0抽奖 1赠送 2出售)
    /// </summary>
    async public static void ReqSnackDraw(VmBtn btn)
    {
        // The mask goes up before the request, so the draw screen is blocked until the reply
        // decides whether it stays.
        VmCenter.GetVm<VmSnackDraw>().ShowMask.Value = true;

        ParamTiny param = new ParamTiny();
        // ListBooth is pointed at the saved booth list, so the loop below reads the booths kept in
        // mUserInfo.
        DataMng.Instance.ListBooth = DataMng.Instance.mUserInfo.boothList;
        string boothstring = "";
        // Exactly six slots are read, so boothList must hold at least six entries. Each slot
        // appends "id:level:status|"; for example, booth 3 at level 2 and hired gives "3:2:1|".
        for (int i = 0; i < 6; i++)
        {
            int bid = DataMng.Instance.ListBooth[i].id;
            int blevel = DataMng.Instance.ListBooth[i].level;
            int status = (DataMng.Instance.ListBooth[i].status == true) ? 1 : 0;
            boothstring += string.Format("{0}:{1}:{2}|", bid, blevel, status);
        }
        // Removes the trailing "|". The string is never empty here because six entries were just
        // appended.
        boothstring = boothstring.Remove(boothstring.Length - 1);
        param.other_booth = boothstring;
        param.coin = DataMng.mUserData.Coin;
        param.prosperity = DataMng.mUserData.Prosperity;

        // The booth string, coin and prosperity are sent so the server can work out the draw from
        // the client's current values.
        var result = await WebUtil.ReqPost<SnackDrawResult>("shop/lottery_result_v2", param.ToJson());
        btn.SetEnable(true);
        if (result.code == 1)
        {
            DataMng.mUserData.StepDrawFood = 0;
            // rand_num is set by integer division of prosperity by 100, for example 250 gives 2
            // and 99 gives 0.
            DataMng.Instance.HomeIndex.data.possession.rand_num = DataMng.mUserData.Prosperity / 100;
            DataMng.SaveData();

            // The mask stays up on success. The stored MySnackDrawResult is the data the draw
            // screen goes on to show.
            VmCenter.GetVm<VmSnackDraw>().ShowMask.Value = true;
            DataMng.Instance.MySnackDrawResult = result;

            DataMng.Instance.HomeIndex.data.prosperity = result.data.next_prosperity;
            // AddProsperity is called with zero right after the prosperity field is overwritten,
            // so it adds nothing to the value itself.
            DataMng.Instance.AddProsperity(0);
        }
        else
        {
            // On failure the mask is lowered so the draw screen can be used again.
            VmCenter.GetVm<VmSnackDraw>().ShowMask.Value = false;
        }
    }

    /// <summary>
    /// 女郎-单抽食材请求(1赠送 2出售)
    /// </summary>
    async public static void ReqStapleDraw(VmBtn btn, string key, int id)
    {
        // Builds the same booth, coin and prosperity parameters as ReqSnackDraw, plus staple_id.
        // The route comes from the caller through key.
        VmCenter.GetVm<VmSnackDraw>().ShowMask.Value = true;

        ParamTiny param = new ParamTiny();
        DataMng.Instance.ListBooth = DataMng.Instance.mUserInfo.boothList;
        string boothstring = "";
        for (int i = 0; i < 6; i++)
        {
            int bid = DataMng.Instance.ListBooth[i].id;
            int blevel = DataMng.Instance.ListBooth[i].level;
            int status = (DataMng.Instance.ListBooth[i].status == true) ? 1 : 0;
            boothstring += string.Format("{0}:{1}:{2}|", bid, blevel, status);
        }
        boothstring = boothstring.Remove(boothstring.Length - 1);
        param.other_booth = boothstring;
        param.coin = DataMng.mUserData.Coin;
        param.prosperity = DataMng.mUserData.Prosperity;
        param.staple_id = id;

        var result = await WebUtil.ReqPost<SnackDrawResult>(key, param.ToJson());
        btn.SetEnable(true);
        if (result.code == 1)
        {
            DataMng.mUserData.StepDrawFood = 0;
            // Here rand_num goes up by one per draw, where ReqSnackDraw recomputes it from
            // prosperity.
            DataMng.Instance.HomeIndex.data.possession.rand_num++;
            DataMng.SaveData();

            VmCenter.GetVm<VmSnackDraw>().ShowMask.Value = true;
            // The result goes to DrawStapleAShowResult and the rare-food tip, instead of being
            // stored for the draw screen.
            DataMng.Instance.DrawStapleAShowResult(result);
            VmCenter.GetVm<VmCookTip>().ShowGetOne(result.data.show_rare_foods);
            DataMng.Instance.HomeIndex.data.prosperity = result.data.next_prosperity;
            DataMng.Instance.AddProsperity(0);
        }
        else
        {
            VmCenter.GetVm<VmSnackDraw>().ShowMask.Value = false;
        }
    }
    /// <summary>
    /// 女郎-单抽食材赠送
    /// </summary>
    async public static void ReqStapleSel(VmBtn btn, string key, int id)
    {
        VmCenter.GetVm<VmSnackDraw>().ShowMask.Value = true;

        ParamTiny param = new ParamTiny();
        DataMng.Instance.ListBooth = DataMng.Instance.mUserInfo.boothList;
        string boothstring = "";
        for (int i = 0; i < 6; i++)
        {
            int bid = DataMng.Instance.ListBooth[i].id;
            int blevel = DataMng.Instance.ListBooth[i].level;
            int status = (DataMng.Instance.ListBooth[i].status == true) ? 1 : 0;
            boothstring += string.Format("{0}:{1}:{2}|", bid, blevel, status);
        }
        boothstring = boothstring.Remove(boothstring.Length - 1);
        param.other_booth = boothstring;
        param.coin = DataMng.mUserData.Coin;
        param.prosperity = DataMng.mUserData.Prosperity;
        param.staple_id = id;

        // Same booth-string request as ReqStapleDraw. The route again comes from key.
        var result = await WebUtil.ReqPost<SnackDrawResult>(key, param.ToJson());
        btn.SetEnable(true);
        // One BlackBg layer is popped on every reply. On success two more are popped, so three
        // layers close in total.
        BlackBg.Pop();
        if (result.code == 1)
        {
            BlackBg.Pop();
            DataMng.mUserData.StepDrawFood = 0;
            DataMng.Instance.HomeIndex.data.possession.rand_num++;
            DataMng.SaveData();

            VmCenter.GetVm<VmSnackDraw>().ShowMask.Value = true;
            BlackBg.Pop();
            // The received food is shown through VmSnackDrawGet, unlike ReqStapleDraw, which
            // passes the whole result to DataMng.
            VmCenter.GetVm<VmSnackDrawGet>().ShowSnackDrawGet(result.data.food_info);
            VmCenter.GetVm<VmCookTip>().ShowGetOne(result.data.show_rare_foods);
            DataMng.Instance.HomeIndex.data.prosperity = result.data.next_prosperity;
            DataMng.Instance.AddProsperity(0);
        }
        else
        {
            VmCenter.GetVm<VmSnackDraw>().ShowMask.Value = false;
        }
    }

    #region 开钻石任务
    /// <summary>
    /// 开钻石任务-观看广告并领取
    /// </summary>
    async public static void ReqDiamondGetWatch(VmBtn btn, int taskId, string adsid)
    {
        ParamTiny param = new ParamTiny();
        // watch_ads is fixed at 1, and the ad id and task id say which task the viewing counts
        // toward.
        param.watch_ads = 1;
        param.ads_id = adsid;
        param.task_id = taskId;
        var result = await WebUtil.Instance.RequestPost<DiamondWatch>("task/watch_ads", param.ToJson());
        btn.SetEnable(true);
        if (result.code == 1)
        {
            DataMng.Instance.CheckForAds(result.data);
            // A linear search finds the cached task by id. Only the first match is updated before
            // the view refreshes, and nothing happens if the id is not cached.
            for (int i = 0; i < DataMng.mDiamond.data.list.Count; i++)
            {
                if (DataMng.mDiamond.data.list[i].id == taskId)
                {
                    DataMng.mDiamond.data.list[i].finish_num = result.data.finish_num;
                    VmCenter.GetVm<VmDiamondsGet>().UpdateVm(DataMng.mDiamond);
                    break;
                }
            }
        }
    }
    /// <summary>
    /// 开钻石任务-领取
    /// </summary>
    async public static void ReqDiamondGet(VmBtn btn, int taskId)
    {
        ParamTiny param = new ParamTiny();
        param.task_id = taskId;
        var result = await WebUtil.Instance.RequestPost<DiamondWatch>("task/receive", param.ToJson());
        btn.SetEnable(true);
        if (result.code == 1)
        {
            // The diamond total is replaced by the reply's current_diamond before the task list is
            // touched.
            DataMng.Instance.FJewel = result.data.current_diamond;
            for (int i = 0; i < DataMng.mDiamond.data.list.Count; i++)
            {
                if (DataMng.mDiamond.data.list[i].id == taskId)
                {
                    // The matched task is marked received with its reward set to zero, and both
                    // views that show mDiamond are refreshed from it.
                    DataMng.mDiamond.data.list[i].is_receive = 1;
                    DataMng.mDiamond.data.list[i].reward_total = 0;
                    VmCenter.GetVm<VmDlgGameTry>().UpdateVm(DataMng.mDiamond);
                    VmCenter.GetVm<VmDiamondsGet>().UpdateVm(DataMng.mDiamond);
                    break;
                }
            }
        }

        // The server's message is shown whether or not the claim succeeded.
        UiCenter.Instance.ShowToast(result.msg);
    }
    #endregion

    #region 这里是排行榜
    /// <summary>
    /// 点击排行榜
    /// </summary>
    public void ShowMillionaire()
    {
        // Only opens the panel. Its data comes from ReqMillionaire.
        BlackBg.Push<UiMillionaire>(UILevel.PopUI);
    }

    /// <summary>
    /// 点击排行榜
    /// </summary>
    async public static void ReqMillionaire()
    {
        ParamTiny param = new ParamTiny();
        // The current NPC's id is sent as role_id, so the ranking returned is for that role.
        param.role_id = DataMng.NPC.id;
        Millionaire millionaire = await WebUtil.Instance.RequestPost<Millionaire>("role/rich", param.ToJson());
        if (millionaire.code == 1)
        {
            // Only the data part is copied into mMillionaire, so the rest of the cached object is
            // kept.
            DataMng.mMillionaire.data = millionaire.data;
        }
    }
    #endregion

    #region 表面番茄快递
    /// <summary>
    /// 加速番茄快递
    /// </summary>
    async public static void ReqMoreEMS(VmBtn btn, string adsId)
    {
        // The express view is switched to its claim state before the request, and the reply is not
        // checked before that happens. It shows the claim button, hides the watch button and bar,
        // and zeroes the timer.
        VmCenter.GetVm<VmEMSView>().IsCanMoreClick.Value = true;
        VmCenter.GetVm<VmEMSView>().MyTimer.Value = 0;
        VmCenter.GetVm<VmEMSView>().ShowBtnGet.Value = true;
        VmCenter.GetVm<VmEMSView>().ShowBtnWatch.Value = false;
        VmCenter.GetVm<VmEMSView>().ShowBar.Value = false;
        ParamTiny param = new ParamTiny();
        param.ads_id = adsId;
        // Only CheckForAds runs on success. The view changes above stay even when the request
        // fails.
        InfoTiny result = await WebUtil.PostSlience<InfoTiny>("report/get_express_out", param.ToJson());
        btn.SetEnable(true);
        if (result.code == 1)
        {
            DataMng.Instance.CheckForAds(result.data);
        }
    }
    #endregion

    #region 我的提现页面

    async public void AsyncWithdraw(VmBtn btn, int moneyId, string realName = "", string idcard_num = "")
    {
        // The withdraw panel opens in its waiting state before the request, and each reply then
        // completes, replaces or closes it.
        UIKit.OpenPanel<UiMyWathdraw>(UILevel.PopUI);
        VmMyWathdraw vm = VmCenter.GetVm<VmMyWathdraw>();
        vm.UpdateVmWaite();
        ParamTiny param = new ParamTiny();
        param.id = moneyId;
        param.real_name = realName;
        param.idcard_no = idcard_num;
        // realName and idcard_num default to empty strings, so a call without them still sends
        // those fields.
        UserAduit tixian = await WebUtil.Instance.RequestPost<UserAduit>("pay/pay_user_wx_account_v2", param.ToJson());
        btn.SetEnable(true);
        switch (tixian.code)
        {
            // -300 closes the panel and pushes the WeChat authentication page instead.
            case -300:
                UIKit.ClosePanel<UiMyWathdraw>();
                Navigation.Push<UiMyWechatAuthen>(UILevel.PopUI);
                VmCenter.GetVm<VmMyWechatAuthen>().UpdateVm();                
                break;
            case 1:
                vm.UpdateVmComplete(tixian);
                // Unlike AsyncApplyWithdraw, success here also sets is_show_visit to 1.
                DataMng.Instance.HomeIndex.data.is_show_visit = 1;
                break;
            default:
                UIKit.ClosePanel<UiMyWathdraw>();
                UiCenter.Instance.ShowToast(tixian.msg);
                break;
        }
    }

    async public static void ReqLeafletAdd(IBtn btn, string ads)
    {
        ParamTiny param = new ParamTiny();
        param.ads_id = ads;
        // The reply's data goes straight to CheckForAds when success is set.
        InfoLeafletIndex info = await WebUtil.Instance.RequestPost<InfoLeafletIndex>("leaflet/add_leaflet", param.ToJson());
        btn.SetEnable(true);
        if (info.success)
        {
            DataMng.Instance.CheckForAds(info.data);
        }
    }

    // --------------------------------------------- 审核通过的发这个
    async public void AsyncApplyWithdraw(VmBtn btn, int moneyId, string realName = "", string idcard_num = "")
    {
        // 微信的
        UIKit.OpenPanel<UiMyWathdraw>(UILevel.PopUI);
        // Same flow as AsyncWithdraw on the pay_user_aduit_v2 route, except that success does not
        // change is_show_visit.
        VmMyWathdraw vm = VmCenter.GetVm<VmMyWathdraw>();
        vm.UpdateVmWaite();
        ParamTiny param = new ParamTiny();
        param.id = moneyId;
        param.real_name = realName;
        param.idcard_no = idcard_num;
        Debug.Log(param.ToJson());
        UserAduit tixian = await WebUtil.Instance.RequestPost<UserAduit>("pay/pay_user_aduit_v2", param.ToJson());
        btn.SetEnable(true);
        switch (tixian.code)
        {
            case -300:
                UIKit.ClosePanel<UiMyWathdraw>();
                Navigation.Push<UiMyWechatAuthen>(UILevel.PopUI);
                VmCenter.GetVm<VmMyWechatAuthen>().UpdateVm();
                break;
            case 1:
                vm.UpdateVmComplete(tixian);
                break;
            default:
                UIKit.ClosePanel<UiMyWathdraw>();
                UiCenter.Instance.ShowToast(tixian.msg);
                break;
        }
    }
    async public void AsyncApplyAliWithdraw(VmBtn btn, int moneyId, string realName = "", string account = "", string idcardNum = "")
    {
        // 支付宝的
        UIKit.OpenPanel<UiMyWathdraw>(UILevel.PopUI);
        VmMyWathdraw vm = VmCenter.GetVm<VmMyWathdraw>();
        vm.UpdateVmWaite();
        // The Alipay fields go through GetJsonArgs. This method has no -300 branch, so every non-1
        // code closes the panel with a toast.
        string paramJson = string.Format("id={0}&alipay_realname={1}&alipay_account={2}&idcard_no={3}",
            moneyId, realName, account, idcardNum);
        UserAduit tixian = await WebUtil.Instance.RequestPost<UserAduit>("pay/pay_user_alipay_account", ExternMethod.GetJsonArgs(paramJson));
        btn.SetEnable(true);
        switch (tixian.code)
        {
            case 1:
                vm.UpdateVmComplete(tixian);
                break;
            default:
                UIKit.ClosePanel<UiMyWathdraw>();
                UiCenter.Instance.ShowToast(tixian.msg);
                break;
        }
    }
    #endregion

    #region 个人中心
    /// <summary>
    /// 设置社交账户信息
    /// </summary>
    async public void AsyncSetSocialMng(string wx, string qq, int visiable = 1)
    {
        // visiable defaults to 1. Only the visibility flag is cached on success; the account
        // strings are not stored.
        string paramJson = string.Format("wx_account={0}&qq_account={1}&is_visible={2}", wx, qq, visiable);
        InfoBase info = await WebUtil.Instance.RequestPost<InfoBase>("user/social_contact", ExternMethod.GetJsonArgs(paramJson));
        if (info.success)
        {
            ModelUser.Instance.SocialInfo.is_visible = visiable;
        }
    }

    /// <summary>
    /// 设置社交账户信息
    /// </summary>
    async public void AsyncSetSocialInfo(VmBtn btn, string wx, string qq)
    {
        // is_visible is always sent as 1 here. On success the two accounts are written into the
        // cached user info.
        string paramJson = "wx_account=" + wx + "&qq_account=" + qq + "&is_visible=1";
        InfoBase info = await WebUtil.Instance.RequestPost<InfoBase>("user/social_contact", ExternMethod.GetJsonArgs(paramJson));
        btn.SetEnable(true);
        if (info.success)
        {
            UiCenter.Instance.ShowToast("保存成功");
            DataMng.mInfoUser.data.wx_account = wx;
            DataMng.mInfoUser.data.qq_account = qq;
        }
    }

    async public void AsyncGetLevelReward(Button btn, ItemLevel levelItem)
    {
        // level is sent as a quoted JSON string, for example level 5 gives {"level":"5"}.
        string paramJson = string.Format("{{\"level\":\"{0}\"}}", levelItem.level);
        InfoUpLevel info = await WebUtil.Instance.RequestPost<InfoUpLevel>("useraddons/level_reward", paramJson);
        if (info.success)
        {
            DataMng.Instance.FJewel = info.data.diamond;
            // The claimed level item is marked with status 2 and its button is left disabled. On
            // failure the button is enabled again.
            levelItem.status = 2;
            UiCenter.Instance.ShowToast("领取成功");
            if (btn != null)
                btn.interactable = false;
        }
        else
        {
            UiCenter.Instance.ShowToast("领取失败");
            if (btn != null)
                btn.interactable = true;
        }
    }
    /// <summary>
    /// 账户注销
    /// </summary>
    async public void AsyncAccountCancel(IBtn btn)
    {
        // The unsubscribe request carries no arguments. The button is re-enabled before the result
        // is checked.
        InfoUpLevel info = await WebUtil.Instance.RequestPost<InfoUpLevel>("user/unsubscribe", "");
        if (btn != null)
            btn.SetEnable(true);
        if (info.success)
        {
            BlackBg.Pop();
            // After the dialog closes, the handler stored in the settings view's
            // BtnLogout.DelOnBtn is reused to leave the account.
            VmCenter.GetVm<VmMySetting>().BtnLogout.DelOnBtn.Invoke();
            UiCenter.Instance.ShowToast(info.msg);
        }
        else
            UiCenter.Instance.ShowToast(info.msg);
    }
    #endregion

    #region 主页面体力相关
    /// <summary>
    /// 更新体力值消耗
    /// </summary>
    async public static void ReqSubUserPower(float power)
    {
        ParamTiny param = new ParamTiny();
        // The amount of power used since the last report is sent as consume.
        param.consume = power;
        InfoAddPower result = await WebUtil.Instance.RequestPost<InfoAddPower>("index/update_power", param.ToJson());
        if (result.success)
        {
            // The pending amount in MyTimer is reset only after the server accepts it. A failed
            // report keeps it for the next attempt.
            MyTimer.Instance.UserPowerForSub = 0;
        }
    }

    /// <summary>
    /// 看广告增加体力值
    /// </summary>
    async public static void ReqIndexAddPower(IBtn btn, string ads)
    {
        ParamTiny param = new ParamTiny();
        param.ads_id = ads;
        InfoAddPower result = await WebUtil.Instance.RequestPost<InfoAddPower>("index/add_power", param.ToJson());
        btn.SetEnable(true);
        if (result.success)
        {
            // Ad rewards for power go through the same CheckForAds handling as the other ad
            // routes.
            DataMng.Instance.CheckForAds(result.data);
        }
    }
    #endregion
    /// <summary>
    /// 更新精灵NPC请求
    /// </summary>
    public static void ReqIndexGetNPC()
    {
        // No request is sent. The NPC is set from npc_npc in the cached home data.
        DataMng.Instance.SetNPC(DataMng.Instance.HomeIndex.data.npc_npc);
    }

    /// <summary>
    /// 看广告更新体力上限
    /// </summary>
    public static void ReqIndexGetPowerWatch()
    {
        // speed_watch_num is the number of remaining ad views. A positive count opens the dialog
        // with that number, and zero or less shows the limit toast.
        int num = DataMng.Instance.HomeIndex.data.userpower.speed_watch_num;
        if (num > 0)
            VmCenter.GetVm<VmDlgWatchAdsForAddSpeed>().ShowUi(false,num);
        else
            UiCenter.Instance.ShowToast("次数已达到上限，明天再试。");
    }

    /// <summary>
    /// 显示去售卖弹窗
    /// </summary>
    async public static void ReqIndexUpdateSeller(IBtn btn, string ads)
    {
        // The sale dialog opens and is_seller is set before the request. The reply is never
        // inspected, so these changes stay even if the request fails.
        BlackBg.Pop();
        DataMng.Instance.HomeIndex.data.possession.is_seller = true;
        TypeEventSystem.Send<EventOnSaleOpen>(new EventOnSaleOpen() { show = true });
        VmCenter.GetVm<VmDlgGo2Sale>().ShowUi();
        ParamTiny param = new ParamTiny();
        param.ads_id = ads;
        InfoBase result = await WebUtil.Instance.RequestPost<InfoBase>("index/update_seller", param.ToJson());
        btn.SetEnable(true);
    }

    /// <summary>
    /// 观看过广告,提交上报
    /// </summary>
    public static async void ReqIndexWatchAds(IBtn btn, string ads, CallBack callBack = null)
    {
        ParamTiny param = new ParamTiny();
        param.ads_id = ads;
        // On success callBack runs before CheckForAds handles the reply data.
        InfoTiny result = await WebUtil.Instance.RequestPost<InfoTiny>("index/watch_ads", param.ToJson());
        btn.SetEnable(true);
        if (result.success)
        {
            callBack?.Invoke();
            DataMng.Instance.CheckForAds(result.data);
        }
    }

    #region 其它的
    /// <summary>
    /// 获取系统通知
    /// </summary>
    async public void AsyncNewNotice(CallBack callBack = null)
    {
        // No request is made while the novice guide is unfinished or when the global parameters
        // flag Apple login.
        if (DataMng.mUserData.StepCurNovice < DataMng.mUserData.StepMaxNovice || DataMng.mGlobalParams.data.is_apple_login)
        {
            return;
        }
        InfoNoticeList info = await WebUtil.Instance.RequestPost<InfoNoticeList>("systems/notice", "");
        if (info.success)
        {
            DataMng.Instance.mInfoNoticeList = info;
            // Only the first notice is checked. If it is unread, the announcement is shown and
            // callBack is handed to it. If it is read, callBack runs directly. An empty list or a
            // failed request never calls callBack.
            if (info.data.list.Count > 0)
            {
                if (info.data.list[0].is_read == 0)
                {
                    BlackBg.Push<UiAnnounce>(UILevel.PopUI);
                    VmCenter.GetVm<VmAnnounce>().UpdateVm(info.data.list[0], callBack);
                }
                else
                {
                    if (callBack != null)
                        callBack();
                }
            }
        }
    }

    /// <summary>
    /// 申请上游渠道
    /// </summary>
    async public void AsyncApplyChannel()
    {
        // The apply dialog is pushed in its waiting state, and the reply switches it to done or
        // failed.
        BlackBg.Push<UiApplyChannel>(UILevel.PopUI);
        VmApplyChannel vm = VmCenter.GetVm<VmApplyChannel>();
        vm.UpdateWaitVm();

        InfoBase result = await WebUtil.Instance.RequestPost<InfoBase>("tribute/apply_channel", "");
        switch (result.code)
        {
            case 1:
                vm.UpdateDoneVm();
                // is_show_visit chooses which friendship view is updated: VmFriendship when it is
                // 0, VmFriendship2 otherwise.
                if (DataMng.Instance.HomeIndex.data.is_show_visit == 0)
                {
                    VmFriendship friendshipVm = VmCenter.GetVm<VmFriendship>();
                    // The apply button and click flag are turned off and the state text changes to
                    // pending, so the application cannot be sent twice from that view.
                    friendshipVm.BtnUpChanel.Interactable.Value = false;
                    friendshipVm.IsCanClick.Value = false;
                    friendshipVm.TxtChannelState.Value = $"申请中";
                }
                else
                {
                    VmFriendship2 friendshipVm = VmCenter.GetVm<VmFriendship2>();
                    friendshipVm.BtnUpChanel.Interactable.Value = false;
                    friendshipVm.IsCanClick.Value = false;
                    friendshipVm.TxtChannelState.Value = $"申请中";
                }
                break;
            default:
                // Any non-1 code puts the server's message into the dialog's failed state.
                vm.UpdateFailVm(result.msg);
                break;
        }
    }

    /// <summary>
    /// 主动上报数据
    /// </summary>
    async public void Reprot()
    {
        // ReportJewel runs before the booth string is built. The report then posts after the
        // delay.
        DataMng.mUserData.ReportJewel();

        ParamTiny param = new ParamTiny();
        // The same six-slot booth string as in ReqSnackDraw is built before the delay, so the
        // values sent are the ones at call time.
        DataMng.Instance.ListBooth = DataMng.Instance.mUserInfo.boothList;
        string boothstring = "";
        for (int i = 0; i < 6; i++)
        {
            int bid = DataMng.Instance.ListBooth[i].id;
            int blevel = DataMng.Instance.ListBooth[i].level;
            int status = (DataMng.Instance.ListBooth[i].status == true) ? 1 : 0;
            boothstring += string.Format("{0}:{1}:{2}|", bid, blevel, status);
        }
        boothstring = boothstring.Remove(boothstring.Length - 1);
        param.other_booth = boothstring;
        param.coin = DataMng.mUserData.Coin;
        param.prosperity = DataMng.mUserData.Prosperity;

        // Waits three seconds before posting, and the reply is not checked.
        await Task.Delay(3000);
        InfoTiny result = await WebUtil.PostSlience<InfoTiny>("report/user_synchro", param.ToJson());
    }



    #endregion

    #region 好友串串部分
    public async void ReqFriVisitIndex()
    {
        InfoFriIndex msg = await WebUtil.Instance.RequestPost<InfoFriIndex>("friend/index", "");
        if (msg.success)
        {
            // The whole reply is cached in mFriIndex. The later friend methods change this cached
            // object and redraw from it.
            DataMng.mFriIndex = msg;
            DataMng.Instance.FriCoin = msg.data.user_fcoin;
            DataMng.Instance.TodayCoin = msg.data.today_fcoin;
            VmCenter.GetVm<VmFriendship2>().UpdateFriVisitVm(DataMng.mFriIndex);
        }
    }

    async public void ReqFriGoVisit(ItemFriVisit item, IBtn btn = null)
    {
        //去拜访先扣次数并刷新ui，然后响应拜访接口
        item.visit_num--;
        DataMng.mFriIndex.data.free_watch_num--;
        // The static type is set before ShowUi, so the tip dialog opens in its visit mode.
        VmDlgTipGetFriCoin.type = 1;
        VmCenter.GetVm<VmDlgTipGetFriCoin>().ShowUi();
        VmCenter.GetVm<VmFriendship2>().UpdateFriVisitVm(DataMng.mFriIndex);
        VmCenter.GetVm<VmFriVIsitInfo>().UpdateVm(item);
        ParamTiny param = new ParamTiny();
        param.friend_id = item.friend_id;
        // The button is re-enabled before the request, and the visit reply is not checked.
        btn?.SetEnable(true);
        InfoTiny msg = await WebUtil.PostSlience<InfoTiny>("friend/visit_friend", param.ToJson());
    }

    async public void ReqFriVisitAdd(string friId, IBtn btn = null, CallBack callBack = null)
    {
        ParamTiny param = new ParamTiny();
        param.invite_id = friId;
        InfoFriVisitAdd msg = await WebUtil.Instance.RequestPost<InfoFriVisitAdd>("friend/add_friend", param.ToJson());
        btn?.SetEnable(true);
        if (msg.success)
        {
            UiCenter.Instance.ShowToast(msg.msg);
            callBack?.Invoke();
            // The new friend is added to the cached list from the reply, so the list updates
            // without fetching friend/index again.
            DataMng.mFriIndex.data.friend_list.Add(msg.data.friend_data);
            VmCenter.GetVm<VmFriendship2>().UpdateFriVisitVm(DataMng.mFriIndex);
        }
    }

    async public void ReqFriVisitDelete(string friId, IBtn btn = null)
    {
        ParamTiny param = new ParamTiny();
        param.friend_id = friId;
        InfoTiny msg = await WebUtil.Instance.RequestPost<InfoTiny>("friend/del_friend", param.ToJson());
        if (btn != null)
            btn.SetEnable(true);
        if (msg.success)
        {
            BlackBg.Pop();
            UiCenter.Instance.ShowToast(msg.msg);
            // Removes the cached entry whose friend_id matches the deleted friend, then redraws
            // the friendship view.
            for (int i = 0; i < DataMng.mFriIndex.data.friend_list.Count; i++)
            {
                if (DataMng.mFriIndex.data.friend_list[i].friend_id == friId)
                {
                    DataMng.mFriIndex.data.friend_list.RemoveAt(i);
                }
            }
            VmCenter.GetVm<VmFriendship2>().UpdateFriVisitVm(DataMng.mFriIndex);
        }
    }

    async public void ReqFriVisitFind(string fid)
    {
        //搜索好友查询好友信息
        string paramJson = "friend_id=" + fid;
        InfoFriVisitFind msg = await WebUtil.Instance.RequestPost<InfoFriVisitFind>("friend/find_friend", ExternMethod.GetJsonArgs(paramJson));
        if (msg.success)
        {
            // Only the friend's total_coin is used from the reply. It goes into the friend detail
            // view.
            VmCenter.GetVm<VmFriOfMine>().TxtHeContr.Value = msg.data.total_coin;
        }
    }
    async public void ReqFriVisitQuery(string friId, int type)
    {
        ParamTiny param = new ParamTiny();
        param.invite_id = friId;
        InfoFriQuery msg = await WebUtil.Instance.RequestPost<InfoFriQuery>("friend/search_user", param.ToJson());
        if (msg.success)
        {
            // Type 1 fills the coin-gift view and type 2 fills the diamond-gift view. Any other
            // type ignores the reply.
            switch (type)
            {
                case 1:
                    VmFriCoinGive vm = VmCenter.GetVm<VmFriCoinGive>();
                    vm.IsShowInfo.Value = true;
                    vm.HeadUrl.Value = msg.data.friend_data.head_img;
                    vm.UserName.Value = msg.data.friend_data.user_nickname;
                    break;
                case 2:
                    VmDiamondGive diamondGiveVm = VmCenter.GetVm<VmDiamondGive>();
                    diamondGiveVm.IsShowInfo.Value = true;
                    diamondGiveVm.HeadUrl.Value = msg.data.friend_data.head_img;
                    diamondGiveVm.UserName.Value = msg.data.friend_data.user_nickname;
                    break;
            }
        }
    }

    async public void ReqFriCoinGive(string id,string num, IBtn btn = null)
    {
        ParamTiny param = new ParamTiny();
        param.invite_id = id;
        param.give_coin = num;
        // Both gift routes use ToolsHttp.PostOnce instead of WebUtil.
        InfoFriCompose msg = await ToolsHttp.PostOnce<InfoFriCompose>("friend/give_fcoin", param.ToJson());
        if (btn != null)
            btn.SetEnable(true);
        if (msg.success)
        {
            UiCenter.Instance.ShowToast(msg.msg);
            BlackBg.Pop();
            DataMng.Instance.FriCoin = msg.data.current_fcoin;  //刷新好友口味币
        }
    }

    async public void ReqDiamondGive(string id, string num, IBtn btn = null)
    {
        ParamTiny param = new ParamTiny();
        param.invite_id = id;
        param.give_diamond = num;
        // The diamond gift follows the coin gift's flow. On success the diamond total is replaced
        // by the reply's current_diamond.
        InfoFriCompose msg = await ToolsHttp.PostOnce<InfoFriCompose>("shop/give_diamond", param.ToJson());
        if (btn != null)
            btn.SetEnable(true);
        if (msg.success)
        {
            UiCenter.Instance.ShowToast(msg.msg);
            BlackBg.Pop();
            DataMng.Instance.FJewel = msg.data.current_diamond;  //刷新钻石数
        }
    }

    async public static void ReqFriendWatchAds(string id)
    {
        

        ParamTiny param = new ParamTiny();
        param.ads_id = id;

        InfoTiny msg = await WebUtil.PostSlience<InfoTiny>("friend/watch_ads", param.ToJson());
        if (msg.success)
        {
            // The ad-play and visit flags are copied into the cached friend data, and
            // check_device_alia into DataMng.
            DataMng.mFriIndex.data.is_visit_spite = msg.data.is_visit_spite;
            DataMng.mFriIndex.data.ads_play = msg.data.ads_play;
            DataMng.Instance.check_device_alia = msg.data.check_device_alia;
        }
    }

    /// <summary>
    /// 领取好友送的啤酒 (user_beer_data[VmDlgTipGetFriCoin.curBeerIndex])
    /// </summary>
    async public static void ReqFriBeerRec(VmBtn btn)
    {
        // The beer is picked by the static curBeerIndex before the request. The index must lie
        // within user_beer_data, or the lookup throws.
        ItemUserBeer beer = DataMng.mFriIndex.data.user_beer_data[VmDlgTipGetFriCoin.curBeerIndex];
        InfoTiny msg = await WebUtil.Instance.RequestPost<InfoTiny>("friend/beer_receive", ExternMethod.GetJsonArgs("log_id=" + beer.log_id));
        btn.SetEnable(true);
        if (msg.success)
        {
            // Marks the cached beer entry as used, so it is not claimed again from this list.
            beer.is_used = true;
            BlackBg.Pop();
            UiCenter.Instance.ShowToast(msg.msg);
        }
    }
    #endregion
}
