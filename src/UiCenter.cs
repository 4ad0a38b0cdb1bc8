/*
 * Opens the game's UI panels and fills them with server data, acting as one shared hub that UI
 * code calls into. A typical pair works like this: a Show method opens a panel through
 * UIKit.OpenPanel, Navigation.Push or BlackBg.Push and then starts a Get or Req method. That
 * method posts to a WebUtil endpoint, checks code == 1 or success, stores the reply on DataMng and
 * passes it to a view model taken from VmCenter.GetVm. Almost every request method is async void,
 * so callers cannot await it: it returns at its first await and finishes when the reply arrives.
 * Several methods skip the request when DataMng already holds a good reply, and buttons passed in
 * are re-enabled once the reply is back.
 */
using System;
using System.Collections.Generic;
using CL;
using DG.Tweening;
using QFramework;
using QFramework.Example;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework {
/// <summary>
/// Reached through Ins or the Singleton base's Instance; the private constructor leaves the base
/// class as the only way to create it.
/// </summary>
public class UiCenter : Singleton<UiCenter>
{
    private IDisposable mDpDelay;
    /// <summary>
    /// Field initializers run before the constructor body, so this loader is allocated before
    /// ResKit.Init is called.
    /// </summary>
    private ResLoader mResLoader = ResLoader.Allocate();

    /// <summary>
    /// Shorter alias for Instance, used by callers of this hub.
    /// </summary>
    public static UiCenter Ins
    {
        get { return Instance; }
    }
    
    #region system fun

    /// <summary>
    /// ResKit is initialized once, when the single instance is first created, before any panel is
    /// opened through this object.
    /// </summary>
    private UiCenter()
    {
        ResKit.Init();
    }
    
    public override void OnSingletonInit()
    {
    }

    public override void Dispose()
    {
    }

    #endregion

    #region 公共的方法
    /// <summary>
    /// Starts the Android app update at once, with no prompt, unlike ShowVersionUpdate, which asks
    /// first.
    /// </summary>
    public void ShowMustUpdate()
    {
        BridgeAndroid.Instance.AppUpdate();
    }

    public void ShowVersionUpdate()
    {
        // The Android update starts only from the notice's confirm callback, so dismissing the
        // notice leaves the app as it is.
        VmCenter.GetVm<VmNotice>().NoticeInit("发现新版本，\n点击确定更新最新版本", "提示", true, ()=>{BridgeAndroid.Instance.AppUpdate();});
    }

    /// <summary>
    /// 展示日志Ui
    /// </summary>
    public void OutputLog(string txt)
    {
    }

    /// <summary>
    /// 展示toast文本提示Ui
    /// </summary>
    /// <param name="tips">文本值</param>
    public void ShowToast(string tips)
    {
        // The panel is opened first and then the text is written to the shared VmToast, so a
        // second toast replaces the text of the first.
        UIKit.OpenPanel<UiToast>(UILevel.PopUI);
        VmCenter.GetVm<VmToast>().TxtTips.Value = tips;
    }
    #endregion
    
    #region 个人中心模块
    /// <summary>
    /// 展示个人中心Ui
    /// </summary>
    public async void ShowMyView()
    {
        // The panel opens before the request, so it first shows whatever VmMyView already holds.
        // DataMng.mInfoUser and the view model change only when the reply reports success.
        UIKit.OpenPanel<UiMyView>();
        InfoUser info = await WebUtil.Instance.RequestPost<InfoUser>("user/get_info", "");
        if (info.success)
        {
            DataMng.mInfoUser = info;
            VmCenter.GetVm<VmMyView>().UpdateVm(info);
        }
    }

    /// <summary>
    /// 我的设置界面
    /// </summary>
    public async void ShowSetting()
    {
        // mInfoUser is replaced before the argument-less UpdateVm runs. A failed request leaves
        // both the cache and the view model untouched.
        UIKit.OpenPanel<UiMySetting>();
        InfoUser info = await WebUtil.Instance.RequestPost<InfoUser>("user/get_info", "");
        if (info.success)
        {
            DataMng.mInfoUser = info;
            VmCenter.GetVm<VmMySetting>().UpdateVm();
        }
    }

    /// <summary>
    /// 展示收益Ui
    /// </summary>
    public async void ShowMyEarnings()
    {
        // There is no await in this method, so it runs synchronously even though it is marked
        // async.
        Navigation.Push<UiMyEarnings>();
        VmCenter.GetVm<VmMyEarnings>().UpdateVm();
    }
    #endregion

    #region 幸运转盘模块

    /// <summary>
    /// 展示幸运转盘Ui
    /// </summary>
    public void ShowLuckyWheelView(UILevel level = UILevel.PopUI)
    {
        // The panel layer defaults to PopUI. The data request is started but not awaited, so the
        // wheel opens before its data arrives.
        UIKit.OpenPanel<UiLuckyWheelView>(level);
        GetLuckyWheelData();
    }

    /// <summary>
    /// 展示奖励弹窗
    /// </summary>
    public void ShowLuckWheelTip(LuckWheelData data)
    {
        BlackBg.Push<UiLuckyWheelTip>(UILevel.PopUI, null, UILevel.PopUI);
        // The prompt reads the count from DataMng.DataLuckWheel, which GetLuckyWheelData fills, so
        // that request must have succeeded earlier for the number to be current.
        VmCenter.GetVm<VmLuckyWheelTip>().TxtTip.Value = $"是否观看视频增加{DataMng.DataLuckWheel.data.watch_videos_lottery_number}次转盘机会？";
    }

    /// <summary>
    /// 获取幸运转盘的数据
    /// </summary>
    public async void GetLuckyWheelData()
    {
        // This uses the static WebUtil.ReqPost rather than WebUtil.Instance.RequestPost, as
        // several other methods here do.
        LuckWheel info = await  WebUtil.ReqPost<LuckWheel>("lottery/index", "");
        if (info.code==1)
        {
            // The reply is kept twice: the data part on the DataMng instance and the whole reply
            // in the static DataLuckWheel, which ShowLuckWheelTip reads.
            DataMng.Instance.MyLuckWheelData = info.data;
            DataMng.DataLuckWheel = info;
            VmCenter.GetVm<VmLuckyWheelView>().UpdateVm(info.data);
        }
    }

    #endregion
    
    #region 购物商城模块
    /// <summary>
    /// 展示商城材料界面
    /// </summary>
    public void ShowShop()
    {
        // The shop panel opens immediately, and its contents come from GetShopData.
        UIKit.OpenPanel<UiDemoShopView>();
        GetShopData();
    }

    public async void GetShopData()
    {
        // The endpoint depends on the global is_apple_login flag, and GetShopExternData picks
        // between the same two endpoints.
        string url =  DataMng.mGlobalParams.data.is_apple_login?"shop/check_shop": "shop/index";
        // The request runs only while DataShop.NeedUpdate is set. The flag is cleared only after a
        // code 1 reply, so a failed attempt is retried on the next call. After a success, later
        // calls change nothing here, including the view model.
        if (DataMng.DataShop.NeedUpdate)
        {
            Shop info = await  WebUtil.Instance.RequestPost<Shop>(url, "");
            if (info.code!=1) return;
            DataMng.DataShop.NeedUpdate = false;
            DataMng.mShopInfo = info;
            VmCenter.GetVm<VmDemoShopView>().UpdateVm(DataMng.mShopInfo);
        }
    }
    
    /// <summary>
    /// 展示购物外卖界面
    /// </summary>
    public void ShowShopExtern()
    {
        UIKit.OpenPanel<UiShopExternView>();
        GetShopExternData();
    }

    public async void GetShopExternData()
    {
        string url =  DataMng.mGlobalParams.data.is_apple_login?"shop/check_shop": "shop/index";
        if (DataMng.DataShop.NeedUpdate)
        {
            Shop info = await  WebUtil.Instance.RequestPost<Shop>(url, "");
            if (info.code!=1) return;
            DataMng.DataShop.NeedUpdate = false;
            DataMng.mShopInfo = info;
        }
        // Unlike GetShopData, the view model is refreshed on every call, from the cached mShopInfo
        // when no request was needed.
        VmCenter.GetVm<VmShopExternView>().UpdateVm(DataMng.mShopInfo);
    }

    public void ShowStapleView()
    {
        // Only the category list is loaded here; the item lists come from GetStapleData.
        GetStapleKind();
    }

    public async void GetStapleKind()
    {
        // A null data field marks the category list as not yet loaded, so once a request succeeds
        // it is never requested again.
        if (DataMng.mShopStapleKlList.data==null)
        {
            InfoStapleKlList info = await  WebUtil.Instance.RequestPost<InfoStapleKlList>("staple/seller_type", "");
            if (info.code==1)
            {
                DataMng.mShopStapleKlList = info;
                VmCenter.GetVm<VmShopExternView>().UpdateKindLvListVm(info);
                // The category list is pushed into the view model before InitLvTog runs, so the
                // toggles are initialized against the new categories.
                VmCenter.GetVm<VmShopExternView>().InitLvTog();
            }
        }
    }

    public async void GetStapleData(string type,int level)
    {
        // The cache key joins type and level as text: for type "veg" and level 2 the key is "veg2"
        // and the body is {"staple_type":"veg","level":2}.
        string key = type + level;
        // CurStapleKey is set before any await, so it always names the most recently requested
        // list, even while older requests are still pending.
        DataMng.CurStapleKey = key;
        string jsonArgs = $"{{\"staple_type\":\"{type}\",\"level\":{level}}}";
        Debug.Log(jsonArgs);
        // This is the cached list for this type and level, or null when none has been stored yet.
        InfoShopStapleList info = DataMng.GetInfoShopStapleList(type,level);
        // On a cache miss, a failed request returns early and leaves ShowNoData and the list view
        // as they were.
        if (info ==null)
        {
            info = await  WebUtil.Instance.RequestPost<InfoShopStapleList>("staple/seller_list", jsonArgs);
            if (info.success)
            {
                DataMng.DicInfoShopStapleList.Add(key,info);
            }
            else return;
        }
        else
        {
            // The entry is stale when its time is older than now minus list_refresh. With now =
            // 1000 and list_refresh = 60, an entry stamped 930 is fetched again and one stamped
            // 950 is reused. If that refetch fails, the old entry stays cached.
            if (info.time<CLMath.GetUnixTime()-DataMng.mGlobalParams.data.list_refresh)
            {
                info = await  WebUtil.Instance.RequestPost<InfoShopStapleList>("staple/seller_list", jsonArgs);
                if (info.success)
                {
                    DataMng.DicInfoShopStapleList[key]=info;
                }
            }
        }

        // Both the empty check and the view update read from the dictionary rather than the local
        // info, so after a failed refresh the older cached list is still shown.
        if (DataMng.DicInfoShopStapleList[key].data.list.Count>0)
        {
            VmCenter.GetVm<VmShopExternView>().ShowNoData.Value = false;
        }
        else
        {
            VmCenter.GetVm<VmShopExternView>().ShowNoData.Value = true;
        }
        VmCenter.GetVm<VmShopExternView>().UpdateStapleListVm(DataMng.DicInfoShopStapleList[key]);
    }
    #endregion

    #region 问答模块

    public void ShowQuestion() {
        VmCenter.GetVm<VmQuestionView>().ShowQuestionView();
    }


    /// <summary>
    /// 展示EMS界面
    /// </summary>
    public void ShowEMSView()
    {
        // ShowEMSView is called on the view model after the panel has been pushed.
        BlackBg.Push<UiEMSView>(UILevel.PopUI, null, UILevel.PopUI);
        VmCenter.GetVm<VmEMSView>().ShowEMSView();
    }
    #endregion
    
    #region 外卖小哥模块

    /// <summary>
    /// 展示外卖界面
    /// </summary>
    public void ShowTakeOut(Button btn=null)
    {
    }
    
    public async void GetTakeOutData(Button btn=null)
    {
        // The role id always comes from the current DataMng.NPC, not from a parameter.
        ParamTiny param = new ParamTiny() {role_id = DataMng.NPC.id};
        TakeOut info = await WebUtil.ReqPost<TakeOut>("role/open_take_away",param.ToJson());
        // The button is re-enabled as soon as any reply arrives, whether the request succeeded or
        // not.
        if (btn != null) btn.interactable = true;
        if (info.code == 1)
        {
            DataMng.mTakeOut = info;
            // The award type picks the icon. Types other than coin, diamond and prosperity leave
            // the icon unchanged, and only coin also calls CoinRate.
            switch (DataMng.mTakeOut.data.award.type)
            {
                case "coin": 
                    DataMng.Instance.CoinRate(DataMng.mTakeOut.data.award.num);//一次性增加大量金币造成弹窗改变显示，需要单独计算
                    VmCenter.GetVm<VmTakeOutTip>().Icon.Value = "jinbi_da";
                    break;
                case "diamond":
                    VmCenter.GetVm<VmTakeOutTip>().Icon.Value = "zuanshi_da";
                    break;
                case "prosperity":
                    VmCenter.GetVm<VmTakeOutTip>().Icon.Value = "fanrongdu_da";
                    break;
            }
        }
    }
    #endregion

    #region 领取时生产力、钻石模块

    /// <summary>
    /// 展示获取钻石界面
    /// </summary>
    public void ShowGetDiamond()
    {
        // The panel opens first; its data comes after the report and achievement requests in
        // GetGetDiamondData.
        UIKit.OpenPanel<UiDiamondsGet>();
        GetGetDiamondData();
    }
    
    /// <summary>
    /// 获取获取钻石的数据
    /// </summary>
    public async void GetGetDiamondData()
    {
        //任务界面进入前，先上报数据
        await DataMng.mUserData.ReportJewel<InfoTiny>();

        // This request is sent only after the report has completed, so a slow report also delays
        // the achievement list.
        Diamond info = await  WebUtil.ReqPost<Diamond>("task/my_achievement", "");
        if (info.code==1)
        {
            DataMng.mDiamond = info;
            VmCenter.GetVm<VmDiamondsGet>().UpdateVm(DataMng.mDiamond);
            DataMng.Instance.FJewel = info.data.current_diamond;//界面显示的钻石数赋值
        }
    }

    public void ShowRank()
    {
        // Only the panel is pushed here; GetRankData is a separate call.
        BlackBg.Push<UiRankView>(UILevel.PopUI, null, UILevel.PopUI);
    }

    public async void GetRankData()
    {
        // The query-style string goes through ExternMethod.GetJsonArgs before posting, unlike the
        // endpoints here that build JSON inline.
        string jsonArgs = "limit=99";
        InfoRank rank = await WebUtil.ReqPost<InfoRank>("index/rank", ExternMethod.GetJsonArgs(jsonArgs));
        if (rank.code == 1)
        {
            DataMng.mRankInfo = rank;
            VmCenter.GetVm<VmRankView>().UpdateVm(DataMng.mRankInfo);
        }
    }
    /// <summary>
    /// 展示生产力加成界面
    /// </summary>
    public void ShowProsperousAdd()
    {
        BlackBg.Push<UiProsperousAdd>(UILevel.PopUI, null, UILevel.PopUI);
        GetProsperousAddData();
    }
    
    /// <summary>
    /// 获取获取生产力加成的数据
    /// </summary>
    public async void GetProsperousAddData()
    {
        Prosperous info = await WebUtil.ReqPost<Prosperous>("prosperitytask/index", "");
        if (info.code == 1)
        {
            DataMng.mProsperous = info;
            VmCenter.GetVm<VmProsperousAdd>().UpdateVm(DataMng.mProsperous);
        }
    }

    public void ProsperousAddSuccedTip(IBtn btn, ItemProsperous item, String adsId)
    {
        // Forwards the call unchanged; the request and button handling are in
        // GetProsperousAddWatchData.
        GetProsperousAddWatchData(btn, item, adsId);
    }

    /// <summary>
    /// 获取领取奖励时的提交结果
    /// </summary>
    public async void GetProsperousAddWatchData(IBtn btn, ItemProsperous item, string adsId)
    {
        // The body carries the ad id, the task id and watch_ads = 1. The button is re-enabled
        // after any reply, and CheckForAds runs only on code 1.
        ParamTiny param = new ParamTiny();
        param.ads_id = adsId;
        param.task_id = item.id;
        param.watch_ads = 1;
        ProsperousWatch info = await WebUtil.ReqPost<ProsperousWatch>("prosperitytask/watch_ads", param.ToJson());
        btn.SetEnable(true);
        if (info.code == 1)
        {
            DataMng.Instance.CheckForAds(info.data);
        }
    }

    #endregion
    
    #region 小吃店 抽卡模块

    public void ShowSnackDrak()
    {
        VmCenter.GetVm<VmSnackDraw>().ShowUi();
    }

    #endregion

    #region 交易模块

    public void ShowSellView()
    {
        BlackBg.Push<UiSellView>(UILevel.PopUI, null, UILevel.PopUI);
        GetSellData();
    }

    public async void GetSellData()
    {
        Sell info = await WebUtil.ReqPost<Sell>("shop/sell_list", "");
        if (info.code == 1)
        {
            DataMng.mSell = info;
            // The detail view is hidden and the order view shown before the list is refreshed, so
            // a successful load always lands on the order view.
            VmCenter.GetVm<VmSellView>().isShowDetail.Value = false;
            VmCenter.GetVm<VmSellView>().isShowOder.Value = true;
            VmCenter.GetVm<VmSellView>().UpdateSleeVm(DataMng.mSell);
        }
    }
    
    public void ShowSellLog()
    {
        // UiSellView must already be open, because its panel instance supplies the prefab and the
        // parent.
        UiSellView panel = UIKit.GetPanel<UiSellView>();
        // Each call adds a new clone of DetailScroll under RootTran and keeps it in TempScroll.
        panel.TempScroll = GameObject.Instantiate(panel.DetailScroll, Vector3.zero, Quaternion.identity, panel.RootTran);
        panel.TempScroll.SetActive(true);
        RectTransform temp = panel.TempScroll.GetComponent<RectTransform>();
        temp.localScale = Vector3.one;
        temp.localEulerAngles = Vector3.zero;
        // With anchors that stretch, offsetMin and offsetMax inset the clone by 66 on the left and
        // right, 60 from the bottom and 324 from the top of its parent.
        temp.offsetMin = new Vector2(66, 60);
        temp.offsetMax = new Vector2(-66, -324);
    }
    #endregion

    #region 仓库模块
    public void ShowWarehouse(bool common)
    {
        BlackBg.Push<UiWarehouse>(UILevel.PopUI, null, UILevel.PopUI);
        VmWarehouse vm = VmCenter.GetVm<VmWarehouse>();
        // When the toggle is already on, assigning true would not change its value, so its
        // delegate is invoked directly. In either case the handler for the chosen tab (common or
        // rare) runs.
        if (common)
        {
            if (vm.TogCommon.IsOn.Value) vm.TogCommon.DelOnTog.Invoke(true);
            else vm.TogCommon.IsOn.Value = true;
        }
        else
        {
            if (vm.TogRare.IsOn.Value) vm.TogRare.DelOnTog.Invoke(true);
            else vm.TogRare.IsOn.Value = true;
        }
    }
    
    public async void GetWarehouseData()
    {
        Werehouse info = await WebUtil.ReqPost<Werehouse>("staple/foodslist_v2", "");
        if (info.code == 1)
        {
            DataMng.mWerehouse = info;
            VmCenter.GetVm<VmWarehouse>().UpdateVm(DataMng.mWerehouse);
        }
    }
    #endregion

    #region 出餐台模块

    public void ShowRareFood()
    {
        BlackBg.Push<UiCookList>(UILevel.PopUI, null, UILevel.PopUI);
        GetRareFoodList();
    }

    /// <summary>
    /// 获取珍馐列表
    /// </summary>
    public async void GetRareFoodList()
    {
        InfoRareFood info = await WebUtil.ReqPost<InfoRareFood>("staple/foods_rare", "");
        if (info.code == 1)
        {
            DataMng.mRareFood = info;
            VmCenter.GetVm<VmCookList>().UpdateVm(DataMng.mRareFood);
        }
    }

    public void ShowRareFoodWin(ItemRareFood item)
    {
        // UpdateVm is called after the push, so the cook window shows the item that was passed in.
        BlackBg.Push<UiCookWin>(UILevel.PopUI, null, UILevel.PopUI);
        VmCenter.GetVm<VmCookWin>().UpdateVm(item);
    }

    /// <summary>
    /// 烹饪珍馐
    /// </summary>
    public async void CookRareFood(ItemRareFood item, int index = 0, IBtn btn=null)
    {
        // The tip panel is pushed in its waiting state before the request. Any code other than 1
        // pops it again, and so does a network failure, which arrives as code 0.
        BlackBg.Push<UiCookTip>(UILevel.PopUI, null, UILevel.PopUI);
        VmCookTip vm = VmCenter.GetVm<VmCookTip>();
        vm.UpdateWaitVm();

        string jsonArgs = $"{{\"id\":{item.id}}}";
        var info = await WebUtil.Instance.RequestPost<InfoBase>("staple/make_rare", jsonArgs);
        // The button is optional, so the null-conditional call skips it when none was passed.
        btn?.SetEnable(true);
        switch (info.code)
        {
            case 1://提交成功
                // After a successful cook, the warehouse is reloaded in the background and the
                // draw-staple data is marked as needing a refresh.
                GetWarehouseData();
                DataMng.Instance.mInfoDrawStaple.NeedUpdate = true;
                vm.UpdateSucVm(item);
                break;
            case 0://网络问题 默认为提交失败
            default:
                BlackBg.Pop();
                break;
        }
    }
    /// <summary>
    /// 制作好了
    /// </summary>
    /// <param name="vmItem"></param>
    public async void ComposeCook(VmItemStaple vmItem)
    {
        BlackBg.Push<UiCookTip>(UILevel.PopUI, null, UILevel.PopUI);
        // vmItem.mItem must hold an ItemStaple: the as cast yields null for any other type, and
        // then the fragment_id read throws.
        ItemStaple item = vmItem.mItem as ItemStaple;
        VmCookTip vm = VmCenter.GetVm<VmCookTip>();
        vm.UpdateWaitCompose();

        string jsonArgs =  $"fragment_id={item.fragment_id}";
        Debug.Log(jsonArgs);
        var info = await WebUtil.Instance.RequestPost<InfoFriCompose>("staple/fragment_compose", ExternMethod.GetJsonArgs(jsonArgs));
        vmItem.BtnClick.SetEnable(true);
        if (info.success)
        {
            DataMng.Instance.mInfoDrawStaple.NeedUpdate = true;
            vm.UpdateSucCompose(item);
            // The count is corrected locally rather than reloaded: with 10 fragments and
            // compose_num 3, the row now shows 7.
            item.fragment_num-=item.compose_num;
            vmItem.SetItem(item);
        }
        else
        {
            // On failure the waiting tip is popped and a toast reports the poor network.
            BlackBg.Pop();
            Instance.ShowToast("网络不佳");
        }
    }

    public async void ShowUserStaple()
    {
        Staplehouse info = await WebUtil.ReqPost<Staplehouse>("staple/user_staple_v3", "");
        if (info.code==1)
        {
            // Fragments are placed before whole staples: 2 fragments plus 3 staples become one
            // list of 5, and user_fragment and list then refer to that same list.
            info.data.user_fragment.AddRange(info.data.list);
            info.data.list = info.data.user_fragment;
            DataMng.mStaplehouse = info;
            VmWarehouse vm = VmCenter.GetVm<VmWarehouse>();
            vm.UpdateStaple(DataMng.mStaplehouse);
            vm.mStapleList.SetListItem<ItemStaple,VmItemStaple>(DataMng.mStaplehouse.data.list);
            // The notice appears only when the server sets is_show to 1.
            if (info.data.is_show==1)
            {
                // The notice is shown at most once per user, per did and per local short date. The
                // PlayerPrefs marker is written only in the confirm callback, so dismissing the
                // notice any other way lets it appear again.
                if (PlayerPrefs.GetString("StapleNotice")!=(DataMng.UserID+info.data.did+DateTime.Now.ToShortDateString()))
                {
                    VmCenter.GetVm<VmNotice>().NoticeInit(info.data.desc, "提示", false, () =>
                    {
                        PlayerPrefs.SetString("StapleNotice", DataMng.UserID+ info.data.did + DateTime.Now.ToShortDateString());
                    });
                }
            }
        }
    }

    #endregion

    #region 分解/合成合，出餐台合成和购买之后的页面

    /// <summary>
    /// 打开分解界面
    /// </summary>
    /// <param name="item"></param>
    public void ShowDecompose(ItemWerehouse item)
    {
        BlackBg.Push<UiCompose>(UILevel.PopUI, null, UILevel.PopUI);
        // UpdateVmDecomp runs after the push, so the panel opens already set to decompose this
        // item.
        VmCenter.GetVm<VmCompose>().UpdateVmDecomp(item);
    }

    /// <summary>
    /// 分解食材
    /// </summary>
    /// <param name="index"></param>
    public async void DecomposeFood(ItemWerehouse item, int index , IBtn btn=null)
    {
        BlackBg.Push<UiCompTip>(UILevel.PopUI, null, UILevel.PopUI);
        VmCompTip vm = VmCenter.GetVm<VmCompTip>();
        vm.UpdateWaitTip();

        // The body is {"foods_id":N}. The request goes to staple/break_down.
        string jsonArgs = $"{{\"foods_id\":{item.foods_id}}}";
        var info = await WebUtil.Instance.RequestPost<InfoBase>("staple/break_down", jsonArgs);
        btn?.SetEnable(true);
        switch (info.code)
        {               
            case 1:// "提交成功"
                // index must be this item's position in mWerehouse.data.list, because the local
                // count is decremented by index rather than looked up by id.
                DataMng.mWerehouse.data.list[index].foods_num--;
                VmCenter.GetVm<VmWarehouse>().UpdateVm(DataMng.mWerehouse);
                vm.UpdateSuccTip(item);
                break;
            case 0:// 网络问题 默认为提交失败
            default:
                BlackBg.Pop();
                break;
        }
    }
    /// <summary>
    /// 打开合成界面
    /// </summary>
    /// <param name="item"></param>
    public void ShowCompose(ItemStaple item)
    {
        BlackBg.Push<UiCompStaple>(UILevel.PopUI, null, UILevel.PopUI);
        VmCenter.GetVm<VmCompStaple>().UpdateVmComp(item);
    }
    
    /// <summary>
    /// 合成食材
    /// </summary>
    /// <param name="index"></param>
    public async void ComposeStaple(ItemStaple item, int index, IBtn btn=null)
    {
        // ComposeStaple posts through PostSlience, as ComposeStapleEff does, while the cook and
        // trade methods use RequestPost.
        BlackBg.Push<UiCompStapleTip>(UILevel.PopUI, null, UILevel.PopUI);
        VmCompStapleTip vm = VmCenter.GetVm<VmCompStapleTip>();
        vm.UpdateWaitTip();
        string jsonArgs = $"{{\"staple_id\":{item.staple_id}}}";
        // Code 1 is success, 2 is a failed composition, and anything else shows the server message
        // and pops the tip.
        var info =await WebUtil.PostSlience<InfoBase>("staple/staple_compose", jsonArgs);
        btn?.SetEnable(true);
        switch (info.code)
        {               
            case 1: //# "提交成功！"
                ShowUserStaple();
                // The staple list reload is started without awaiting it, and the local level is
                // raised at once so the success tip can show the new level.
                item.level++;
                vm.UpdateSuccTip(item);
                break;
            case 2: //# "合成失败！"
                // The lost amount is subtracted locally, for example 8 minus 2 leaves 6. The
                // warehouse list is then rebuilt from the cached staple list, so the new count
                // shows there when item is one of that list's entries.
                item.staple_num -= item.loss_num;
                vm.UpdateCompFail(item);
                VmCenter.GetVm<VmWarehouse>().mStapleList.SetListItem<ItemStaple, VmItemStaple>(DataMng.mStaplehouse.data.list);
                break;
            case 0://网络问题 默认为提交失败
            default:
                Instance.ShowToast(info.msg);
                BlackBg.Pop();
                break;
        }
    }
    
    /// <summary>
    /// 合成食材
    /// </summary>
    public async void ComposeStapleEff(ItemStaple item, IBtn btn = null)
    {
        // This variant posts to staple_compose_v2, has no separate case for a failed composition,
        // and also reloads the warehouse on success.
        BlackBg.Push<UiCompStapleTip>(UILevel.PopUI, null, UILevel.PopUI);
        VmCompStapleTip vm = VmCenter.GetVm<VmCompStapleTip>();
        vm.UpdateWaitTip();
        string jsonArgs = $"{{\"staple_id\":{item.staple_id}}}";
        var info =await WebUtil.PostSlience<InfoBase>("staple/staple_compose_v2", jsonArgs);
        btn?.SetEnable(true);
        switch (info.code)
        {               
            case 1: //# "提交成功！"
                ShowUserStaple();
                item.level++;
                vm.UpdateSuccTip(item);
                GetWarehouseData();
                break;
            case 0://网络问题 默认为提交失败
            default:
                Instance.ShowToast(info.msg);
                BlackBg.Pop();
                break;
        }
    }
    
    /// <summary>
    /// 交易食材
    /// </summary>
    /// <param name="item"></param>
    public void ShowTradeWin(ItemStaple item)
    {
        BlackBg.Push<UiCompTrade>(UILevel.PopUI, null, UILevel.PopUI);
        // UpdateTrade runs after the push, so the trade window opens on this item.
        VmCenter.GetVm<VmCompTrade>().UpdateTrade(item);
    }
    
    /// <summary>
    /// 交易
    /// </summary>
    public async void CompTrade(ItemStaple item, int index, IBtn btn=null)
    {
        BlackBg.Push<UiCompTradeTip>(UILevel.PopUI, null, UILevel.PopUI);
        VmCompTradeTip vm = VmCenter.GetVm<VmCompTradeTip>();
        vm.UpdateWaitTip(item);
        // index chooses one of the item's preset prices and must be within price_select. For
        // example, price_select [5,10,20] with index 1 sends {"staple_id":42,"price":10}.
        string jsonArgs = $"{{\"staple_id\":{item.staple_id},\"price\":{item.price_select[index]}}}";
        var info = await WebUtil.Instance.RequestPost<InfoBase>("staple/staple_seller", jsonArgs);
        btn?.SetEnable(true);
        switch (info.code)
        {               
            case 1:// 成功
                // On success the staple list is reloaded in the background while the success tip
                // is shown.
                ShowUserStaple();
                vm.UpdateSuccTip(item);
                break;
            case 0://网络问题 默认为提交失败
            default:
                BlackBg.Pop();
                break;
        }
        if (btn != null) btn.SetEnable(true);
    }
    #endregion
    #region 钻石详情
    /// <summary>
    /// 钻石说明界面
    /// </summary>
    public void ShowDiamondDetail()
    {
        // The details panel is reused with type 4. The button is null here, which ShowLog allows
        // by checking it with IsNotNull.
        ShowLog(null,4);
    }

    /// <summary>
    /// 获取钻石详情的数据
    /// </summary>
    public async void GetDiamondDetailData()
    {
        // A code 1 reply is cached in DataMng.mDiamondDetail before it is pushed to
        // VmDiamondDetail.
        DiamondDetail info = await WebUtil.ReqPost<DiamondDetail>("shop/diamond_log", "");
        if (info.code == 1)
        {
            DataMng.mDiamondDetail = info;
            VmCenter.GetVm<VmDiamondDetail>().UpdateVm(DataMng.mDiamondDetail);
        }
    }
    #endregion
    #region 领取NPC的金币

    /// <summary>
    /// 获取财产界面的购物的奖励
    /// </summary>
    public static async void GetFuHao(string ads_id,IBtn btn)
    {
        // The counter is decremented and the reward popup shown before the server replies. Neither
        // depends on the result, and only CheckForAds waits for success.
        DataMng.mUserData.NumNpc[2]--;
        // The amount shown comes from the home data's reward for NPC slot 2, not from the server
        // reply.
        float num = DataMng.Instance.HomeIndex.GetNpcReward(2).num;
        VmCenter.GetVm<VmMillionaireGet>().ShowMillionaireGet(num, "diamond");
        ParamTiny param = new ParamTiny() {role_id = DataMng.NPC.id, ads_id = ads_id};
        InfoTiny info = await WebUtil.ReqPost<InfoTiny>("report/get_rich_reward", param.ToJson());
        btn.SetEnable(true);
        if (info.success)
        {
            DataMng.Instance.CheckForAds(info.data);
        }
    }

    /// <summary>
    /// 获取财富界面的外卖的奖励
    /// </summary>
    public static async void GetWaiMai(string ads_id, IBtn btn)
    {
        // The current BlackBg layer is popped first. After that the flow matches GetFuHao, using
        // slot 1 and the takeout popup with an empty award type.
        BlackBg.Pop();
        DataMng.mUserData.NumNpc[1]--;
        float num = DataMng.Instance.HomeIndex.GetNpcReward(1).num;
        VmCenter.GetVm<VmTakeoutGet>().ShowTakeoutGet(num, "");
        Debug.LogError("GetFuHao");
        ParamTiny param = new ParamTiny() {role_id = DataMng.NPC.id, ads_id = ads_id};
        InfoTiny info = await WebUtil.ReqPost<InfoTiny>("report/get_waimai_reward", param.ToJson());
        btn.SetEnable(true);
        if (info.success)
        {
            DataMng.Instance.CheckForAds(info.data);
        }
    }

    /// <summary>
    /// 获取领取NPC奖励时的提交结果
    /// </summary>
    public async void GetForRewardData(int roleId, string ads_id, IBtn btn)
    {
        Debug.LogError("GetForRewardData");
        // The request always sends the current DataMng.NPC id. roleId only decides how the reply
        // is displayed.
        ParamTiny param = new ParamTiny() {role_id = DataMng.NPC.id, ads_id = ads_id};
        GetForReward info = await WebUtil.ReqPost<GetForReward>("booth/get_reward", param.ToJson());
        btn.SetEnable(true);
        if (btn.IsNotNull()) btn.SetEnable(true);
        if (info.code == 1)
        {
            BlackBg.Pop();
            // Only roles 1 and 2 pass their reply to CheckForAds. The animation panel is then
            // opened and moved to the last sibling position so it draws above the other panels.
            if (roleId == 1 || roleId == 2) DataMng.Instance.CheckForAds(info.data);
            UIKit.OpenPanel<UiHomeAnim>(UILevel.PopUI);
            UIKit.GetPanel<UiHomeAnim>().transform.SetAsLastSibling();
            DataMng.mGetForReward = info;
            if (roleId == 0)
            {
                // For role 0, the first flying reward gets 3 as its second argument and a later
                // one gets 0. Coin goes first, so with coin, prosperity and diamond the calls pass
                // 3, 0, 0. Without coin, prosperity and diamond both pass 3.
                bool isGetCoin=false;
                //给配送员的提示投递成功的teShu特殊的
                //传递到外卖响应处理  配送完成
                TypeEventSystem.Send<EventEndKuaiDi>();
                if (DataMng.mGetForReward.data.reward.add_coin > 0f)
                {
                    isGetCoin = true;
                    // The coin amount is converted with GetCoinRate before it is animated.
                    UIKit.GetPanel<UiHomeAnim>().MoveCoin(DataMng.Instance.GetCoinRate(info.data.reward.add_coin),3);
                }
               
                if (DataMng.mGetForReward.data.reward.add_prosperity > 0)
                {
                    if (!isGetCoin)
                    {
                        UIKit.GetPanel<UiHomeAnim>().MoveProsperity(info.data.reward.add_prosperity,3);
                    }
                    else
                    {
                        UIKit.GetPanel<UiHomeAnim>().MoveProsperity(info.data.reward.add_prosperity,0);
                    }
                }

                if (DataMng.mGetForReward.data.reward.add_diamond > 0)
                {
                    if (!isGetCoin)
                    {
                        UIKit.GetPanel<UiHomeAnim>().MoveDiamond(info.data.reward.add_diamond, 3);
                    }
                    else
                    {
                        UIKit.GetPanel<UiHomeAnim>().MoveDiamond(info.data.reward.add_diamond, 0);
                    }
                }
            }

            if (roleId == 1)
            {
                // The takeout amount is read from the second entry of the new NPC role list, not
                // from the reward block.
                float num = DataMng.mGetForReward.data.npc_role_new.role_list[1].reward_num;
                VmCenter.GetVm<VmTakeoutGet>().ShowTakeoutGet(num, DataMng.mGetForReward.data.reward.award_type);
            }

            if (roleId == 2) VmCenter.GetVm<VmMillionaireGet>().ShowMillionaireGet(DataMng.mGetForReward.data.reward.add_num, DataMng.mGetForReward.data.reward.award_type);

            if (roleId == 3) VmCenter.GetVm<VmHomeAnim>().ShowUi(DataMng.mGetForReward.data.reward);
            // The cached home NPC data is replaced with the server's updated role list after every
            // successful reply.
            DataMng.Instance.HomeIndex.data.npc_npc = info.data.npc_role_new;
        }
        else
        {
            // On failure only role 3 pops its layer; other roles leave the UI as it was.
            if (roleId == 3) BlackBg.Pop();
        }
    }
    #endregion
    
    #region 快递盲盒宝箱模块

    /// <summary>
    /// 获取快递盲盒时提示的数据
    /// </summary>
    public void GetEMSData(int index, IBtn btn,bool first,CallBack callback=null)
    {
        ParamTiny param = new ParamTiny();
        param.role_id = DataMng.NPC.id;
        // No server request is made here: the button is re-enabled at once and the box content
        // comes from EMS.getOne.
        btn.SetEnable(true);
        DataMng.mEMS =  EMS.getOne(first);
        // Slots 1 to 3 hide their button and show their reward image. Any other index skips this
        // but still reaches UpdateVm and the callback.
        switch (index)
        {
            case 1:
                VmCenter.GetVm<VmEMSView>().ShowBtnOne.Value = false;
                VmCenter.GetVm<VmEMSView>().ShowRewardImgOne.Value = true;
                break;
            case 2:
                VmCenter.GetVm<VmEMSView>().ShowBtnTwo.Value = false;
                VmCenter.GetVm<VmEMSView>().ShowRewardImgTwo.Value = true;
                break;
            case 3:
                VmCenter.GetVm<VmEMSView>().ShowBtnThree.Value = false;
                VmCenter.GetVm<VmEMSView>().ShowRewardImgThree.Value = true;
                break;
        }
        VmCenter.GetVm<VmEMSView>().UpdateVm(DataMng.mEMS,index);
        if (callback.IsNotNull())
        {
            callback();
        }
    }

    #endregion

    #region 好友贡献模块

    /// <summary>
    /// 表示贡奉的页面
    /// </summary>
    public void ShowFriendShip()
    {
        // The is_show_visit flag chooses between the two friendship UIs. ReqFriendShip, ReqBubble,
        // ReqBindUser, the tribute claim methods and ShowChannelTip use the same flag to pick
        // VmFriendship or VmFriendship2.
        if (DataMng.Instance.HomeIndex.data.is_show_visit == 0)
        {
            UIKit.OpenPanel<UiFriendship>();
        }
        else
        {
            VmCenter.GetVm<VmFriendship2>().ShowUi();
        }
        ReqFriendShip();
    }

    /// <summary>
    /// 气泡UI
    /// </summary>
    public void ShowBubble()
    {
        ReqBubble();
    }

    /// <summary>
    /// 隔5秒请求一次数据
    /// </summary>
    public async void ReqFriendShip()
    {
        if (DataMng.Instance.HomeIndex.data.is_show_visit == 0)
        {
            VmFriendship vm = VmCenter.GetVm<VmFriendship>();
            // The request runs when no good reply is cached or the view model's timer reads 0. A
            // success sets the timer to 1 and PassSec to 0. Nothing in this method sets the timer
            // back to 0.
            if (DataMng.mFriendShip.code != 1 || vm.MyTimer.Value==0f)
            {
                FriendShip info = await WebUtil.Instance.RequestPost<FriendShip>("tribute/index", "");
                if (info.code == 1)
                {
                    DataMng.mFriendShip = info;
                    vm.UpdateFriendShip(DataMng.mFriendShip);
                    vm.MyTimer.Value = 1f;
                    vm.PassSec.Value = 0;
                }
            }
        }
        else
        {
            VmFriendship2 vm = VmCenter.GetVm<VmFriendship2>();
            if (DataMng.mFriendShip.code != 1 || vm.MyTimer.Value == 0f)
            {
                FriendShip info = await WebUtil.Instance.RequestPost<FriendShip>("tribute/index", "");
                if (info.code == 1)
                {
                    DataMng.mFriendShip = info;
                    vm.UpdateFriendShip(DataMng.mFriendShip);
                    vm.MyTimer.Value = 1f;
                    vm.PassSec.Value = 0;
                }
            }
        }
    }

    /// <summary>
    /// 获取气泡的数据
    /// </summary>
    public async void ReqBubble()
    {
        // The bubble list is cached and then sent to whichever friendship view model is_show_visit
        // selects.
        Bubble info = await WebUtil.Instance.RequestPost<Bubble>("tribute/bubble", "");
        if (info.code == 1)
        {
            DataMng.mBubble = info;
            if (DataMng.Instance.HomeIndex.data.is_show_visit == 0)
            {
                VmCenter.GetVm<VmFriendship>().UpdateList(DataMng.mBubble);
            }
            else
            {
                VmCenter.GetVm<VmFriendship2>().UpdateList(DataMng.mBubble);
            }
        }
    }

    /// <summary>
    /// 进贡排行版的UI
    /// </summary>
    public void ShowFriendShipRank()
    {
        // While no rank reply is cached, any open rank panel is closed before it is opened again.
        // Once a reply is cached, the panel is simply opened.
        if (DataMng.mFriendTributeRank.code != 1)
        {
            UIKit.ClosePanel<UiFriendShipRank>();
            UIKit.OpenPanel<UiFriendShipRank>(UILevel.PopUI);
        }
        else
        {
            UIKit.OpenPanel<UiFriendShipRank>(UILevel.PopUI);
        }
    }

    /// <summary>
    /// 获取进贡排行数据
    /// </summary>
    public async void ReqFriendShipRank()
    {
        FriendTributeRank info = await WebUtil.Instance.RequestPost<FriendTributeRank>("tribute/rank", "");
        if (info.code == 1)
        {
            DataMng.mFriendTributeRank = info;
            VmCenter.GetVm<VmFriendShipRank>().UpdateVm(DataMng.mFriendTributeRank.data);
        }
    }

    /// <summary>
    /// 显示进贡记录拆分的UI
    /// </summary>
    public void ShowFriTributeLog(int level)
    {
        // level is 1-based: level 3 uses slot 2 of tempScrolls and ScrollPrefabs.
        UIKit.OpenPanel<UiFriendShipLog>(UILevel.PopUI);
        UiFriendShipLog ui = UIKit.GetPanel<UiFriendShipLog>();
        if (level == 3)
        {
            // Slot 3 is destroyed on every call. Unity's == null then returns true for the
            // destroyed object, so the check below builds a new clone, while levels 1 and 2 keep
            // reusing theirs.
            GameObject.DestroyImmediate(ui.tempScrolls[level - 1]);
        }

        if (ui.tempScrolls[level - 1] == null)
        {
            ui.tempScrolls[level - 1] = GameObject.Instantiate(ui.ScrollPrefabs[level - 1], Vector3.zero,
                Quaternion.identity, ui.RootTran);
            ui.tempScrolls[level - 1].SetActive(true);
            RectTransform temp = ui.tempScrolls[level - 1].GetComponent<RectTransform>();
            temp.localScale = Vector3.one;
            temp.localEulerAngles = Vector3.zero;
            // With stretching anchors, this leaves the list 2 above the bottom and 244 below the
            // top of RootTran.
            temp.offsetMin = new Vector2(0, 2);
            temp.offsetMax = new Vector2(0, -244);
        }
    }
    
    /// <summary>
    /// 显示我的邀请UI
    /// </summary>
    /// <param name="level"></param>
    public void ShowFriendMyInvite(int level, int isWithdraw)
    {
        UIKit.OpenPanel<UiFriendMyInvite>(UILevel.PopUI);
        UiFriendMyInvite ui = UIKit.GetPanel<UiFriendMyInvite>();

        // Each level's list is created once and reused. With stretching anchors it is inset 35
        // from the bottom and 274 from the top.
        if (ui.tempScrolls[level - 1] == null)
        {
            ui.tempScrolls[level - 1] = GameObject.Instantiate(ui.ScrollPrefabs[level - 1], Vector3.zero,
                Quaternion.identity, ui.RootTran);
            ui.tempScrolls[level - 1].SetActive(true);
            RectTransform temp = ui.tempScrolls[level - 1].GetComponent<RectTransform>();
            temp.localScale = Vector3.one;
            temp.localEulerAngles = Vector3.zero;
            temp.offsetMin = new Vector2(0, 35);
            temp.offsetMax = new Vector2(0, -274);
        }
    }
    
    /// <summary>
    /// 获取我的邀请的一级好友进贡数据
    /// </summary>
    public async void ReqFriendMyInvite(int level, int isWithdraw)
    {
    }

    /// <summary>
    /// 查看好友贡献明细
    /// </summary>
    public void ShowFriendShipLog(int type)
    {
        Navigation.Push<UiFriendShipLog>();
    }
    
    public async void ReqFriendShipLog()
    {
    }

    public void ShowMyInviteInfo()
    {
        // Mode 1 here and mode 2 in ShowStarInviteInfo both read the cached friendship data, which
        // must already be loaded.
        VmCenter.GetVm<VmInviterInfo>().ShowInviterInfo(DataMng.mFriendShip.data,1);
    }
    
    public void ShowStarInviteInfo()
    {
        VmCenter.GetVm<VmInviterInfo>().ShowInviterInfo(DataMng.mFriendShip.data,2);
    }

    #endregion

    #region 好时光小铺模块

    /// <summary>
    /// 好未光小铺界面
    /// </summary>
    public void ShowFriCoinShop()
    {
        VmCenter.GetVm<VmFriCoinShop>().ShowUi();
    }
    #endregion

    #region 贡币系统UI以及操作

    /// <summary>
    /// 展示增加好友的界面
    /// </summary>
    public void ShowFriAdd()
    {
        BlackBg.Push<UiFriAdd>(UILevel.PopUI, null, UILevel.PopUI);
        VmCenter.GetVm<VmFriAdd>().UpdateVm();
    }
    
    /// <summary>
    /// 展示转赠贡币的界面
    /// </summary>
    public void ShowFriCoinGive()
    {
        BlackBg.Push<UiFriCoinGive>(UILevel.PopUI, null, UILevel.PopUI);
        VmCenter.GetVm<VmFriCoinGive>().UpdateVm();
    }
    
    /// <summary>
    /// 展示查看好友的探访详情
    /// </summary>
    public void ShowFriOfMine(ItemFriVisit fri)
    {
        BlackBg.Push<UiFriOfMine>(UILevel.PopUI, null, UILevel.PopUI);
        VmCenter.GetVm<VmFriOfMine>().UpdateVm(fri);
        // The friend's visit details are requested after the view model has been filled with the
        // data already at hand.
        WebCenter.Instance.ReqFriVisitFind(fri.friend_id);
    }

    /// <summary>
    /// 贡币记录模块
    /// </summary>
    /// <param name="level"></param>
    public void ShowFriVisitLog(int level)
    {
        UIKit.OpenPanel<UiFriVisitLog>(UILevel.PopUI);
        UiFriVisitLog ui = UIKit.GetPanel<UiFriVisitLog>();

        // Each log tab is created once per level and inset 35 from the bottom and 188 from the
        // top.
        if (ui.tempScrolls[level - 1] == null)
        {
            ui.tempScrolls[level - 1] = GameObject.Instantiate(ui.ScrollPrefabs[level - 1], Vector3.zero,
                Quaternion.identity, ui.RootTran);
            ui.tempScrolls[level - 1].SetActive(true);
            RectTransform temp = ui.tempScrolls[level - 1].GetComponent<RectTransform>();
            temp.localScale = Vector3.one;
            temp.localEulerAngles = Vector3.zero;
            temp.offsetMin = new Vector2(0, 35);
            temp.offsetMax = new Vector2(0, -188);
        }
    }

    /// <summary>
    /// 显示贡币记录按日期和按好友查找的页面
    /// </summary>
    /// <param name="level"></param>
    public void ShowFriCoinLogDateAndFri(int level)
    {
        UIKit.OpenPanel<UiFriCoinLog>(UILevel.PopUI);
        UiFriCoinLog ui = UIKit.GetPanel<UiFriCoinLog>();

        // Slots 0 and 1 use prefabs 0 and 1 and are inset 275 from the top.
        if (ui.tempScrolls[level - 1] == null)
        {
            ui.tempScrolls[level - 1] = GameObject.Instantiate(ui.ScrollPrefabs[level - 1], Vector3.zero,
                Quaternion.identity, ui.RootTran);
            ui.tempScrolls[level - 1].SetActive(true);
            RectTransform temp = ui.tempScrolls[level - 1].GetComponent<RectTransform>();
            temp.localScale = Vector3.one;
            temp.localEulerAngles = Vector3.zero;
            temp.offsetMin = new Vector2(0, 0);
            temp.offsetMax = new Vector2(0, -275);
        }
    }
    
    /// <summary>
    /// 贡币记录模块  按赠送 贡献 明细
    /// </summary>
    /// <param name="level"></param>
    public void ShowFriCoinLogGiveAndEx(int level)
    {
        UIKit.OpenPanel<UiFriCoinLog>(UILevel.PopUI);
        UiFriCoinLog ui = UIKit.GetPanel<UiFriCoinLog>();
        // These lists are kept in tempTog but use prefab level + 1, so level 1 uses prefab 2 and
        // level 2 uses prefab 3, after the two prefabs ShowFriCoinLogDateAndFri uses.
        if (ui.tempTog[level - 1] == null)
        {
            ui.tempTog[level - 1] = GameObject.Instantiate(ui.ScrollPrefabs[level + 1], Vector3.zero,
                Quaternion.identity, ui.RootTran);
            ui.tempTog[level - 1].SetActive(true);
            RectTransform temp = ui.tempTog[level - 1].GetComponent<RectTransform>();
            temp.localScale = Vector3.one;
            temp.localEulerAngles = Vector3.zero;
            temp.offsetMin = new Vector2(0, 0);
            temp.offsetMax = new Vector2(0, -165);
        }
    }
    #endregion

    #region 签到
    
    public async void ShowSingin()
    {
        Navigation.Push<UiMySignin>();
        // The page is pushed first, and the sign-in data request runs without being awaited.
        ReqSigninData();
    }

    public async void ReqSigninData()
    {
        InfoSignIn info = await WebUtil.Instance.RequestPost<InfoSignIn>("signin/index", "");
        if (info.success)
        {
            DataMng.Instance.mInfoSignin = info;
            VmCenter.GetVm<VmMySignin>().UpdateVm(info);
        }
    }
    
    public async void ReqSigninRec(int id, IBtn btn)
    {
        ParamTiny param = new ParamTiny(){id = id};
        InfoBase info = await WebUtil.Instance.RequestPost<InfoBase>("signin/signin_receive", param.ToJson());
        if (info.success)
        {
            // Every entry with a matching id is marked as received, because the loop has no break.
            // If no entry matches, the button stays as the caller left it.
            for (int i = 0; i < DataMng.Instance.mInfoSignin.data.list.Count; i++)
            {
                if (DataMng.Instance.mInfoSignin.data.list[i].id==id)
                {
                    DataMng.Instance.mInfoSignin.data.list[i].status = 1;
                    btn.SetEnable(false);
                }
            }
        }
        else
        {
            // Only a failed claim re-enables the button, so it can be tried again.
            btn.SetEnable(true);
        }
    }
    #endregion
    
    #region 搜索朋友模块

    public void ReqSearchFriend()
    {
        UIKit.OpenPanel<UiFriendSearch>(UILevel.PopUI);
        UiFriendSearch ui = UIKit.GetPanel<UiFriendSearch>();
        // Any earlier results list is destroyed first, so every search that gets past the
        // empty-result check builds a new list at the check below.
        if (ui.TempPrefab != null) GameObject.DestroyImmediate(ui.TempPrefab);
        VmFriendSearch vm = VmCenter.GetVm<VmFriendSearch>();
        // An empty local search shows the empty background and a toast, and returns before any
        // list is created.
        if (vm.IsLocal && vm.mFriSearchData.Count==0)
        {
            ui.ContentBg.SetActive(true);
            Instance.ShowToast("抱歉！暂无数据。");
            return;
        }
        if (ui.TempPrefab == null)
        {
            ui.TempPrefab = GameObject.Instantiate(ui.ScrollPrefab, Vector3.zero,
                Quaternion.identity, ui.RootTran);
            ui.TempPrefab.SetActive(true);
            RectTransform temp = ui.TempPrefab.GetComponent<RectTransform>();
            temp.localScale = Vector3.one;
            temp.localEulerAngles = Vector3.zero;
            temp.offsetMin = new Vector2(0, 34);
            temp.offsetMax = new Vector2(0, -62);
        }
    }

    #endregion
    #region 我的钱包模块

    /// <summary>
    /// 展示我的钱包Ui
    /// </summary>
    public async void AsyncMyMoney(VmBtn btn = null)
    {
        Navigation.Push<UiMyWallet>();
        // The button is re-enabled right after the navigation push, before the wallet data
        // arrives.
        if (btn != null) btn.SetEnable(true);
        ReqMyWallet();
    }
    
    /// <summary>
    /// 获取钱包的数据
    /// </summary>
    public async void ReqMyWallet()
    {
        InfoGetMyMoney info = await WebUtil.Instance.RequestPost<InfoGetMyMoney>("money/get_my_money", "");
        if (info.success)
        {
            DataMng.mInfoGetMoney = info;
            VmCenter.GetVm<VmMyWallet>().UpdateVm(info);
            // The same reply also updates the cash text on the My view: a user_money of 12.5 shows
            // as "¥ 12.5".
            VmCenter.GetVm<VmMyView>().TxtMyCash.Value = $"¥ {info.data.user_money}";
        }
    }

    #endregion

    #region 我的等级模块

    public void ShowMyLevel()
    {
        UIKit.OpenPanel<UiMyLevel>(UILevel.PopUI);
    }

    /// <summary>
    /// 获取我的等级数据
    /// </summary>
    public async void ReqMyLevelList()
    {
        // The level list is requested only until a code 1 reply has been cached, and later calls
        // do nothing.
        if (DataMng.mLevelList.code != 1)
        {
            InfoLevel info = await WebUtil.Instance.RequestPost<InfoLevel>("useraddons/user_level", "");
            if (info.code == 1)
            {
                DataMng.mLevelList = info;
                VmCenter.GetVm<VmMyLevel>().UpdateVm(DataMng.mLevelList);
            }
        }
    }
    #endregion

    #region 我的推荐人模块
    
    /// <summary>
    /// 展示我的推荐人信息
    /// </summary>
    public void ShowMyInviter()
    {
        // When the user profile has not been loaded, the cached friendship data is read instead
        // and must not be null. In both branches a set is_bind_lastid opens the bind dialog.
        if (DataMng.mInfoUser.data==null)
        {
            if (DataMng.mFriendShip.data.is_bind_lastid)
            {
                ShowBindUser();
            }
            else
            {
                VmCenter.GetVm<VmInviterInfo>().ShowInviterInfo(DataMng.mFriendShip.data,1);
            }
        }
        else
        {
            if (DataMng.mInfoUser.data.is_bind_lastid)
            {
                ShowBindUser();
            }
            else
            {
                BlackBg.Push<UiInviterInfo>(UILevel.PopUI, null, UILevel.PopUI);
                VmCenter.GetVm<VmInviterInfo>().UpdateVm(DataMng.mInfoUser.data.invite_info);
            }
        }
    }

    #endregion

    #region 我的设置模块
    /// <summary>
    /// 展示我的设置界面
    /// </summary>
    public void ShowMySetting()
    {
        // This pushes the settings page without fetching the user; ShowSetting opens it and
        // fetches first.
        Navigation.Push<UiMySetting>();
        VmCenter.GetVm<VmMySetting>().UpdateVm();
    }

    #endregion

    #region 我的师傅id模块

    public void ShowMyInviteCode()
    {
        Navigation.Push<UiMyInvitecode>();
        // The page is pushed and the invite code request runs without being awaited.
        GetMyInviteCodeData();
    }
    
    public async void GetMyInviteCodeData()
    {
        InfoInviteCode info = await WebUtil.Instance.RequestPost<InfoInviteCode>("tribute/invite", "");
        if (info.code == 1)
        {
            DataMng.mMyInviteCode = info;
            VmCenter.GetVm<VmMyInvitecode>().UpDateVm(DataMng.mMyInviteCode);
        }
    }
    #endregion

    #region 绑定模块

    public void ShowBindUser()
    {
        BlackBg.Push<UiMyBind>(UILevel.PopUI, null, UILevel.PopUI);
        // UpdateInit runs after the push, so the bind dialog opens in its starting state.
        VmCenter.GetVm<VmMyBind>().UpdateInit();
    }

    public async void ReqBindUser(string invite_code,IBtn btn = null)
    {
        // The body is {"invite_code":"..."} with the code inserted as given.
        string jsonArgs = $"{{\"invite_code\":\"{invite_code}\"}}";
        InfoBindUser info = await WebUtil.Instance.RequestPost<InfoBindUser>("user/user_bind_list", jsonArgs);
        if (info.success)
        {
            // Each cache is updated only if it was loaded. Clearing is_bind_lastid in both makes
            // ShowMyInviter show the inviter instead of the bind dialog from then on.
            if (DataMng.mInfoUser.data!=null)
            {
                DataMng.mInfoUser.data.invite_info = info.data.invite_info;
                VmCenter.GetVm<VmMyView>().IsShowBtnBind.Value = false;
                // This needs UiMyView to be open. Rebuilding its layout at once closes the gap
                // left by the hidden bind button in the same frame.
                LayoutRebuilder.ForceRebuildLayoutImmediate(UIKit.GetPanel<UiMyView>().ScrollRect.GetComponent<RectTransform>());
                DataMng.mInfoUser.data.is_bind_lastid = false;
            }
            if (DataMng.mFriendShip.data != null)
            {
                DataMng.mFriendShip.data.last_user.info = 
                    new FriendShipLastInfo()
                    {
                        head_img = info.data.invite_info.head_img,
                        user_nickname = info.data.invite_info.user_nickname,
                        wx_account = info.data.invite_info.wx_account,
                        qq_account = info.data.invite_info.qq_account,
                    };
                DataMng.mFriendShip.data.last_user.is_exist = 1;
                DataMng.mFriendShip.data.is_bind_lastid = false;
                if (DataMng.Instance.HomeIndex.data.is_show_visit == 0)
                {
                    VmCenter.GetVm<VmFriendship>().UpdateFriendShip(DataMng.mFriendShip);
                }
                else
                {
                    VmCenter.GetVm<VmFriendship2>().UpdateFriendShip(DataMng.mFriendShip);
                }
            }
            BlackBg.Pop();
            Instance.ShowToast(info.msg);
        }
        // The button is re-enabled in both outcomes, and on failure the dialog stays open.
        if (btn != null) btn.SetEnable(true);
    }

    #endregion
    #region 我的邀请朋友和明细模块

    /// <summary>
    /// 展示邀请朋友的界面
    /// </summary>
    public async void ShowInviteFriend(IBtn btn = null)
    {
        UIKit.OpenPanel<UiMyInviteFriend>(UILevel.PopUI);
        // Backgrounds are requested only while the cached reply still has code 0, and are reused
        // after one success.
        if (DataMng.Instance.mInfoSelectBackground.code == 0)
        {
            InfoSelectBackground info = await WebUtil.Instance.RequestPost<InfoSelectBackground>("useraddons/background", "");
            if (info.success)
            {
                DataMng.Instance.mInfoSelectBackground = info;
                VmCenter.GetVm<VmMyInviteFriends>().UpdateVm(DataMng.Instance.mInfoSelectBackground);
            }
        }
        if (btn != null) btn.SetEnable(true);
    }

    /// <summary>
    /// 展示好友和钻石的详情
    /// </summary>
    public async void ShowLog(IBtn btn,int type)
    {
        // The title is cleared, the type set and the page reset to 1 before the panel opens.
        VmDetails vm = VmCenter.GetVm<VmDetails>();
        vm.TxtTitle.Value = "";
        vm.type = type;
        vm.page = 1;
        UIKit.OpenPanel<UiBalanceDetail>(UILevel.PopUI);
        // The diamond flag is set only for type 4, and only when is_apple_login is off.
        VmCenter.GetVm<VmDetails>().IsDiamond.Value = type == 4 && !DataMng.mGlobalParams.data.is_apple_login;
        if (btn.IsNotNull()) btn.SetEnable(true);
    }
    #endregion
    #region 贡献转入余额模块
    /// <summary>
    /// 好友进贡领取请求
    /// </summary>
    public async void GetTributeReceive(VmBtn btn, int id)
    {
        ParamTiny param = new ParamTiny(){id = id};
        TributeReceive info = await WebUtil.Instance.RequestPost<TributeReceive>("tribute/receive", param.ToJson());
        if (info.code == 1)
        {
            DataMng.mTributeReceive = info;
            // The new earnings total is written to the cached friendship data before either view
            // model is refreshed.
            DataMng.mFriendShip.data.earnings_total = info.data.earnings_total;
            if (DataMng.Instance.HomeIndex.data.is_show_visit == 0)
            {
                VmFriendship vm = VmCenter.GetVm<VmFriendship>();
                vm.Updateearningstotal(DataMng.mTributeReceive);
                // Only the first bubble with the claimed id is removed.
                for (int i = 0; i < DataMng.mBubble.data.tribute.Count; i++)
                {
                    if (DataMng.mBubble.data.tribute[i].id == id)
                    {
                        DataMng.mBubble.data.tribute.RemoveAt(i);
                        break;
                    }
                }

                // When 2 or fewer bubbles remain after the removal, the list is fetched again;
                // otherwise the cached list is redrawn. For example, 3 bubbles with one claimed
                // leaves 2, so ReqBubble runs.
                if (DataMng.mBubble.data.tribute.Count <= 2)
                {
                    ReqBubble();
                }
                else
                {
                    vm.UpdateList(DataMng.mBubble);
                }
            }
            else
            {
                VmFriendship2 vm = VmCenter.GetVm<VmFriendship2>();
                vm.Updateearningstotal(DataMng.mTributeReceive);
                for (int i = 0; i < DataMng.mBubble.data.tribute.Count; i++)
                {
                    if (DataMng.mBubble.data.tribute[i].id == id)
                    {
                        DataMng.mBubble.data.tribute.RemoveAt(i);
                        break;
                    }
                }

                if (DataMng.mBubble.data.tribute.Count <= 2)
                {
                    ReqBubble();
                }
                else
                {
                    vm.UpdateList(DataMng.mBubble);
                }
            }
            btn.SetEnable(true);
        }
        else btn.SetEnable(true);
    }

    /// <summary>
    /// 好友进贡全部领取请求
    /// </summary>
    public async void GetAllTributeReceive(VmBtn btn)
    {
        TributeReceive info = await WebUtil.Instance.RequestPost<TributeReceive>("tribute/batch_receive", "");
        if (info.code == 1)
        {
            DataMng.mTributeReceive = info;
            DataMng.mFriendShip.data.earnings_total = info.data.earnings_total;
            if (DataMng.Instance.HomeIndex.data.is_show_visit == 0)
            {
                VmFriendship vm = VmCenter.GetVm<VmFriendship>();
                vm.Updateearningstotal(DataMng.mTributeReceive);
                DataMng.mBubble.data.tribute.Clear();
                vm.UpdateList(DataMng.mBubble);
            }
            else
            {
                VmFriendship2 vm = VmCenter.GetVm<VmFriendship2>();
                vm.Updateearningstotal(DataMng.mTributeReceive);
                DataMng.mBubble.data.tribute.Clear();
                vm.UpdateList(DataMng.mBubble);
            }
            // A positive all_money adds a balance note: add_tribute 30 with all_money 5 shows
            // "累计收取30，5已转入余额。", and all_money 0 shows only "累计收取30".
            string balanceNote = info.data.all_money > 0? $"，{info.data.all_money}已转入余额。" :"";
            Instance.ShowToast($"累计收取{info.data.add_tribute}{balanceNote}");
            btn.SetEnable(true);
        }
        else btn.SetEnable(true);
    }
    #endregion

    #region Explore模块

    /// <summary>
    /// 展示探索Ui
    /// </summary>
    public void ShowExlporeView()
    {
        BlackBg.Push<UiExlporeView>(UILevel.PopUI, null, UILevel.PopUI);
        // The panel is pushed first and the explore data request runs without being awaited.
        GetExlporeNumData();
    }

    /// <summary>
    /// 获取探索数据
    /// </summary>
    public async void GetExlporeNumData()
    {
        ExlporeNum info = await WebUtil.Instance.RequestPost<ExlporeNum>("explore/index", "");
        if (info.code == 1)
        {
            DataMng.mExlporeNum = info;
            VmCenter.GetVm<VmExlporeView>().UpdateVm(DataMng.mExlporeNum.data);
            // The run's level and its coin, diamond and prosperity totals are reset only after a
            // successful reply.
            DataMng.Instance.mExlporeLvCur = 1;
            DataMng.Instance.mExlporeCoin = 0f;
            DataMng.Instance.mExlporeDiamond = 0L;
            DataMng.Instance.mExlporeProsperity = 0L;
        }
    }

    /// <summary>
    /// 展示探索牌面的ui
    /// </summary>
    public void ShowExlporeDrawView()
    {
        UIKit.OpenPanel<UiExlporeDrawView>(UILevel.PopUI);
        VmExlporeDrawView vm = VmCenter.GetVm<VmExlporeDrawView>();
        DataMng.Instance.mListItemCard.Clear();
        PdRiskSelOne.ListIndex.Clear();
        PdRiskSelOne.ListSel.Clear();
        // Four fresh face-down cards, with indices 0 to 3 and step 0, replace the previous ones,
        // and the selection lists are cleared first.
        for (int i = 0; i < 4; i++)
        {
            ItemExlpore card = new ItemExlpore();
            card.index = i;
            card.is_open = 0;
            card.Step = 0;
            DataMng.Instance.mListItemCard.Add(card);
        }
        // The existing card view models are reset before the new card list is bound.
        foreach (var cardVm in vm.mList.Value)
        {
            cardVm.GoCoinIcon.Value = true;
            cardVm.GoBombIcon.Value = true;
            cardVm.GoDiamondIcon.Value = true;
            cardVm.GoProsperityIcon.Value = true;
            cardVm.GoBomb.Value = false;
            cardVm.GoCoin.Value = true;
            cardVm.GoDiamond.Value = true;
            cardVm.GoProsperity.Value = true;
            cardVm.GoBg.Value = true;
        }
        vm.mList.SetListItem<ItemExlpore,VmItemExporeCard>(DataMng.Instance.mListItemCard);
        vm.UpdateVm();
        // The collect button is enabled unless the current explore level is 1.
        vm.BtnGetReward.SetEnable(DataMng.Instance.mExlporeLvCur != 1);
    }

    /// <summary>
    /// 展示探索牌面的ui
    /// </summary>
    public void ShowExlporeDrawMain(List<ItemExlpore> lis, bool GetCoin = false)
    {
        VmExlporeDrawView vm = VmCenter.GetVm<VmExlporeDrawView>();
        vm.mList.SetListItem<ItemExlpore, VmItemExporeCard>(lis);
        vm.BtnGetReward.SetEnable(GetCoin);
    }
    
    public async void GetExlporeRewardData(VmBtn btn)
    {
        // The animation order index starts at 4 for the first reward shown and drops to 0 for the
        // rest. With no coin and 50 prosperity, prosperity gets 4, and diamond, if any, gets 0.
        DataMng.mUserData.NumNpc[4]--;
        UIKit.OpenPanel<UiHomeAnim>(UILevel.PopUI);
        UIKit.GetPanel<UiHomeAnim>().transform.SetAsLastSibling();
        int index = 4;
        if (DataMng.Instance.mExlporeCoin > 0f)
        {
            DataMng.IsJumpCoinNumber = true;
            UIKit.GetPanel<UiHomeAnim>().MoveCoin(DataMng.Instance.GetCoinRate(DataMng.Instance.mExlporeCoin), index);
            index = 0;
        }
        if (DataMng.Instance.mExlporeProsperity > 0L)
        {
            UIKit.GetPanel<UiHomeAnim>().MoveProsperity(DataMng.Instance.mExlporeProsperity, index);
            index = 0;
        }

        if (DataMng.Instance.mExlporeDiamond > 0L)
        {
            // The diamond total is also added to slot 4 of NumAdd, cast to int.
            DataMng.mUserData.NumAdd[4] += (int)DataMng.Instance.mExlporeDiamond;
            UIKit.GetPanel<UiHomeAnim>().MoveDiamond(DataMng.Instance.mExlporeDiamond, index, 2);
        }
        btn.SetEnable(true);
        // The finish report is posted silently after the button is re-enabled, and its reply is
        // not checked.
        await WebUtil.PostSlience<InfoBase>("report/explorefinish", "");
    }

    public async void GetExlporeWatch(IBtn btn, string adsId, Action<int> del, int index)
    {
        ParamTiny param = new ParamTiny();
        param.ads_id = adsId;
        param.watch_ads = 1;
        // The body carries only the ad id and watch_ads = 1. The button is re-enabled after any
        // reply, and CheckForAds runs only on code 1.
        InfoTiny info = await WebUtil.Instance.RequestPost<InfoTiny>("explore/relieve", param.ToJson());
        btn.SetEnable(true);
        if (info.code == 1)
        {
            DataMng.Instance.CheckForAds(info.data);
        }
    }

    #endregion

    #region 离线模块
    public async void ShowOffline()
    {
        Offline info = await WebUtil.Instance.RequestPost<Offline>("index/offline_update", "");
        // The offline popup appears only when the request succeeds and the server also reports
        // is_offline.
        if (info.code == 1 && info.data.is_offline)
        {
            VmCenter.GetVm<VmOnLineBack>().ShowOnLineBack(info.data);
        }
    }
    
    /// <summary>
    /// 离线金币的显示和离线时间之间5小时的显示
    /// </summary>
    /// <param name="adsId"></param>
    /// <param name="btn"></param>
    public async void OfflineGet(string adsId,IBtn btn)
    {
        ParamTiny param = new ParamTiny() {ads_id = adsId};
        InfoTiny info = await WebUtil.Instance.RequestPost<InfoTiny>("index/watch_ads", param.ToJson());
        btn.SetEnable(true);
        if (info.code == 1)
        {
            DataMng.Instance.CheckForAds(info.data);
        }
    }

    #endregion
    
    #region 产生金币 --取消 改成直接增加金币
    public async void ReqGetCoin(VmBtn btn, string adsId)
    {
        ParamTiny param = new ParamTiny();
        param.ads_id = adsId;
        param.ads_type = "add_coin";
        // The ad report is tagged add_coin and posted silently. The button is re-enabled on any
        // reply.
        InfoTiny info = await WebUtil.PostSlience<InfoTiny>("report/adsup_v2", param.ToJson());
        btn.SetEnable(true);
        if (info.code == 1)
        {
            DataMng.Instance.CheckForAds(info.data);
        }
    }
    #endregion

    #region 生产力rule

    public async void ReqProsperousRule()
    {
        // The rule text is fetched once. UiProsperousRule must already be open, because the text
        // is written straight into its panel.
        if (DataMng.Instance.mProsperousRule.code != 1)
        {
            ProsperousRule info = await WebUtil.Instance.RequestPost<ProsperousRule>("index/introduce", "");
            if (info.code == 1)
            {
                DataMng.Instance.mProsperousRule = info;
                UIKit.GetPanel<UiProsperousRule>().TxtContent.text = info.data;
            }
        }
    }

    #endregion

    #region 展位升星模块

    public async void ReqBoothUpStar(DataBooth data, VmBtn btn)
    {
        ParamTiny param = new ParamTiny();
        int lvCur = data.level;
        // The server is asked for the level above the one held when the method starts.
        param.level = lvCur + 1;
        param.booth_id = data.id;
        //升级时更新到receive_income_time上
        DataMng.Instance.ListBooth = DataMng.Instance.mUserInfo.boothList;
        string boothString = "";
        // Exactly six booths are expected. Each is written as id:level:status with status 1 or 0,
        // and the trailing pipe is removed: two booths would give "1:2:1|2:0:0".
        for (int i = 0; i < 6; i++)
        {
            int boothId = DataMng.Instance.ListBooth[i].id;
            if (boothId == data.id)
            {
                // The booth being upgraded is reported at its current level, and the new level
                // goes separately as param.level.
                DataMng.Instance.ListBooth[i].level = lvCur;
            }
            int boothLevel = DataMng.Instance.ListBooth[i].level;
            int status = DataMng.Instance.ListBooth[i].status ? 1 : 0;
            boothString += $"{boothId}:{boothLevel}:{status}|";
        }

        boothString = boothString.Remove(boothString.Length-1);
        param.other_booth = boothString;
        param.coin = DataMng.mUserData.Coin;
        param.prosperity = DataMng.mUserData.Prosperity;
        InfoTiny info = await WebUtil.Instance.RequestPost<InfoTiny>("booth/upgrade_booth", param.ToJson());
        btn.SetEnable(true);
        //展位升级后只是优先去自己的数据统计状态，后台生效需要一个小时
        if (info.code == 1)
        {
            // The level is raised locally only after code 1, then the user info is saved, a sound
            // plays and the popup opens.
            data.level++;
            CL.DataBase.Save(DataMng.Instance.mUserInfo);
            CL.MonoSingleton<CL.AudioManager>.Instance.PlaySound(CL.AudioManager.AudioType.BooothStartUp, 1f, false);
            VmCenter.GetVm<VmBoothUpStar>().ShowBoothUpStar(data);
        }
        else
        {
            btn.SetEnable(true);
        }
    }
    public static async void ReqSyncOnDrawSnack()
    {
        ParamTiny param = new ParamTiny();
        //升级时更新到receive_income_time上
        DataMng.Instance.ListBooth = DataMng.Instance.mUserInfo.boothList;
        string boothString = "";
        // This builds the same six-entry booth string as ReqBoothUpStar but leaves every level
        // unchanged, and sends no booth id or target level.
        for (int i = 0; i < 6; i++)
        {
            int boothId  = DataMng.Instance.ListBooth[i].id;
            int boothLevel = DataMng.Instance.ListBooth[i].level;
            int status = DataMng.Instance.ListBooth[i].status ? 1 : 0;
            boothString += $"{boothId}:{boothLevel}:{status}|";
        }

        boothString = boothString.Remove(boothString.Length-1);
        param.other_booth = boothString;
        param.coin = DataMng.mUserData.Coin;
        param.prosperity = DataMng.mUserData.Prosperity;
        await WebUtil.Instance.RequestPost<InfoTiny>("booth/upgrade_booth", param.ToJson());
    }
    #endregion
    #region 渠道模块
    public static void ShowChannelTip()
    {
        // The dialog text is taken from whichever friendship view model the is_show_visit flag
        // selects.
        VmCenter.GetVm<VmTxtTip>().InitTxtTip(DataMng.Instance.HomeIndex.data.is_show_visit == 0
            ? VmCenter.GetVm<VmFriendship>().TxtChannelTps.Value
            : VmCenter.GetVm<VmFriendship2>().TxtChannelTps.Value, "渠道说明", null, true, "确认");
    }
    
    public static async void ShowChannelDetail()
    {
        Navigation.Push<UiChannelDetail>();
        // The page is pushed first, and the request is skipped when a code 1 reply is already
        // cached.
        if (DataMng.mInfoChannelDetail.code == 1) return;
        VmChannelDetail vm = VmCenter.GetVm<VmChannelDetail>();
        InfoChannelDetail info = await WebUtil.Instance.RequestPost<InfoChannelDetail>("tribute/channel_info", "");
        switch (info.code)
        {
            case 1:
                DataMng.mInfoChannelDetail = info;
                vm.UpdateVm(info);
                break;
        }
    }

    public async void ReqTDFKInfo()
    {
        // When a TDFKBLACKBOX value is present, InitTongDun is cleared and the value is posted.
        // Otherwise InitTongDun is set to true and nothing is sent.
        if (DataMng.Instance.TDFKBLACKBOX.IsNotNull())
        {
            DataMng.Instance.InitTongDun = false;
            ParamTiny param = new ParamTiny();
            param.tdtoken = DataMng.Instance.TDFKBLACKBOX;
            await WebUtil.ReqPost<InfoTiny>("notice/tdrisk", param.ToJson());
            Debug.Log("AndCallGetBlackBox"+ DataMng.Instance.TDFKBLACKBOX);
        }
        else
        {
            DataMng.Instance.InitTongDun = true;
        }
    }
    #endregion
}
}
