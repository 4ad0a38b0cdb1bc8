/*
 * Loads and shows reward video ads, plus one native feed ad, through the ByteDance Union mediation
 * SDK, and reports their results through the QFramework TypeEventSystem. Loading is asynchronous:
 * a load builds an ad unit, RewardVideoAdListener flags the ad as ready once it is cached and
 * calls ShowRewardAd at once, and RewardAdInteractionListener turns show, click, close, reward and
 * error callbacks into EventAds messages. The constructor subscribes EventAdsOnReward to those
 * messages, which then calls the base-class handlers or WebCenter requests. The ready flag is
 * static, so every instance shares it.
 */
using QFramework;
using QFramework.Example;
using System;
using System.Collections.Generic;
using UnityEngine;
using ByteDance.Union;
using UnityEngine.UI;

public class GroMore_Reward : AdsReward
{
    /// <summary>
    /// Set to false after each native ad request; nothing else here reads it.
    /// </summary>
    bool nativeAdExpressed = false;
    /// <summary>
    /// Holds the first Java-side ad object from the most recent native feed load.
    /// </summary>
    AndroidJavaObject mNativeAd;

    /// <summary>
    /// Fetched lazily by the three option getters and then reused, so the SDK ad manager is looked
    /// up at most once per instance.
    /// </summary>
    AndroidJavaObject mAdManager;

    ABUNativeAd nativeAd;
    ABUNativeAd expressNativeAd;

    /// <summary>
    /// Set to true only by OnRewardVideoAdCached and cleared on show and close; being static, a
    /// cached ad is treated as ready by any instance.
    /// </summary>
    private static bool rewardVideoAdLoadSuccess;

    public GroMore_Reward(string id) : base(id)
    {           

        // Each instance subscribes, so every instance handles every EventAds sent for this
        // platform, including ones raised by another instance's ads.
        TypeEventSystem.Register<EventAds>(
           EventAdsOnReward);
    }
    void EventAdsOnReward(EventAds ea)
    {
        // Events for other platform ids fall through every branch; one event can match several
        // branches if several flags are set.
        if (ea.OnReward && (int)API_ID.BelvaTix == ea.platform) // 接收广告平台的奖励
        {
            DelOnReward(ea.IdAndroid);
        }

        if (ea.OnClick && (int)API_ID.BelvaTix == ea.platform) // 点击次数
        {
            // NumClick comes from the bar-click count collected during one showing, sent by
            // OnAdClose.
            WebCenter.ReqAdsClick((int)API_ID.BelvaTix, ea.IdAndroid, ea.NumClick);
        }

        if (ea.OnError && (int)API_ID.BelvaTix == ea.platform) //报错情况
        {
            WebCenter.ReqAdsPush((int)API_ID.BelvaTix, ea.IdAndroid, ea.MsgCode, ea.MsgError);
            DelOnError();
        }

        if (ea.OnShow && (int)API_ID.BelvaTix == ea.platform) //开始播放
        {
            // An OnShow event is reported with the same push request and DelOnError call as an
            // error.
            WebCenter.ReqAdsPush((int)API_ID.BelvaTix, ea.IdAndroid, ea.MsgCode, ea.MsgError);
            DelOnError();
        }
    }
    public void LoadRewardAd(string unitID, bool getExpress)
    {
        var _extraData = new Dictionary<string, string>();
        // The null-coalesce guards only the custom data entry; SetCodeId and SetMediaExtra still
        // receive unitID as passed.
        _extraData.Add("gdt", unitID ?? "");

        ABURewardVideoAd.LoadRewardVideoAd(new ABUAdUnit.Builder()
            .SetCodeId(unitID)
            .SetImageAcceptedSize(1080, 1920)
            .SetRewardName("激励视频") 
            .SetRewardAmount(1)  
            .SetUserID(WebUtil.user_token)
            .SetMediaExtra(unitID)
            .SetExpressIfCan(getExpress)
            .setCustomData(_extraData)
            . SetTTVideoOption(getRewardVideoTTVideoOption())
            .Build(), new RewardVideoAdListener(this));
    }

    /// <summary>
    /// When no ad is cached this starts a load and returns; the cache callback then calls this
    /// method again, so a single call ends in a show once loading succeeds.
    /// </summary>
    public void ShowRewardAd()
    {
        // Resets the bar-click counter that OnAdClose reports for this showing.
        IsShowOnce = 0;
        if (!rewardVideoAdLoadSuccess)
        {
            string strShowVideoAdErr = "请先加载广告或等广告加载完成";
            Debug.Log("<Unity Log>..." + strShowVideoAdErr + "--"+IdAndroid);
            LoadRewardAd(IdAndroid,false);
            return;
        }
        ABURewardVideoAd.ShowRewardVideoAd(new RewardAdInteractionListener(this));
        // Cleared straight after the show request so a second call cannot show the same cached ad
        // twice.
        rewardVideoAdLoadSuccess = false;
    }

    // 访客个人广告
    public void ShowVisitRewardAd(string IdVisit)
    {
        IsShowOnce = 0;
        if (!rewardVideoAdLoadSuccess)
        {
            string strShowVideoAdErr = "请先加载广告或等广告加载完成";
            Debug.Log("<Unity Log>..." + strShowVideoAdErr + "--" + IdAndroid);
            // The cache callback always calls ShowRewardAd, so a load begun here is shown through
            // that method.
            LoadVisitRewardAd(IdVisit,IdAndroid, false);
            return;
        }
        ABURewardVideoAd.ShowRewardVideoAd(new RewardAdInteractionListener(this));
        rewardVideoAdLoadSuccess = false;
    }
    public void LoadVisitRewardAd(string IdVisit,string unitID, bool getExpress)
    {
        var _extraData = new Dictionary<string, string>();
        // Combines both ids as query-style pairs; for unitID "a1" and IdVisit "v9" this gives
        // "id_ads=a1&id_visit=v9", and the same string goes to SetMediaExtra.
        _extraData.Add("gdt", "id_ads=" + unitID + "&id_visit=" + IdVisit);

        ABURewardVideoAd.LoadRewardVideoAd(new ABUAdUnit.Builder()
            .SetCodeId(unitID)
            .SetImageAcceptedSize(1080, 1920)
            .SetRewardName("激励视频")
            .SetRewardAmount(1)
            .SetUserID(WebUtil.user_token)
            .SetMediaExtra("id_ads=" + unitID + "&id_visit=" + IdVisit)
            .SetExpressIfCan(getExpress)
            .setCustomData(_extraData)
            . SetTTVideoOption(getRewardVideoTTVideoOption())
            .Build(), new RewardVideoAdListener(this));
    }

    private AndroidJavaObject getRewardVideoTTVideoOption()
    {
        if (null == mAdManager)
        {
            mAdManager = ABUAdSDK.GetAdManager();
        }
        return mAdManager.Call<AndroidJavaObject>("getRewardTTVideoOption");
    }

     

    private class RewardAdInteractionListener : ABURewardAdInteractionCallback
    {
        private GroMore_Reward example = null;

        public RewardAdInteractionListener(GroMore_Reward example)
        {
            this.example = example;
        }

        public void OnViewRenderFail(int code, string message)
        {
        }

        public void OnRewardVerifyFail()
        {
            Debug.Log("<Unity Log>...OnRewardVerifyFail");
        }

        public void OnAdShow()
        {
            Debug.Log("<Unity Log>...expressRewardAd show");
            rewardVideoAdLoadSuccess = false;
            string ecpm = ABURewardVideoAd.GetPreEcpm();
            string ritID = ABURewardVideoAd.GetAdNetworkRitId();
            // 是否直投
            if (DataMng.mGlobalParams.data.bottom_ads.Find(s => s.val.Equals(ritID)) == null)
                VmDlgTipGetFriCoin.type = 3;
            else
                VmDlgTipGetFriCoin.type = 2;
            ABUAdnType adnType = ABURewardVideoAd.GetAdNetworkPlaformId();
            Debug.Log("<Unity Log>...Best RewardVideoAd adnType:" + adnType + ", ecpm:" + ecpm + ",  ritID:" + ritID);
        }

        public void OnAdVideoBarClick()
        {
            Debug.Log("<Unity Log>...expressRewardAd bar click");
            // Counts bar clicks for the current showing; ShowRewardAd and ShowVisitRewardAd reset
            // it to zero.
            example.IsShowOnce++;
        }

        public void OnAdClose()
        {
            Debug.Log("<Unity Log>...expressRewardAd close");
            rewardVideoAdLoadSuccess = false;
            // The close event is sent first, then a click event only if there were clicks; two bar
            // clicks give NumClick = 2, which EventAdsOnReward passes to WebCenter.ReqAdsClick.
            TypeEventSystem.Send(new EventAds { OnClose = true, platform = (int)API_ID.BelvaTix, IdAndroid = example.AdsID });
            // 如果点击次数大于0就给他发送点击
            if (example.IsShowOnce > 0)
            {
                TypeEventSystem.Send(new EventAds { OnClick = true, platform = (int)API_ID.BelvaTix, IdAndroid = example.AdsID, NumClick = example.IsShowOnce });
            }
        }

        public void OnVideoComplete()
        {
            Debug.Log("<Unity Log>...expressRewardAd complete");
        }

        public void OnVideoError(int errCode, string errMsg)
        {
            Debug.LogError(" < Unity Log > ...play error code:" + errCode + ",errMsg:" + errMsg);
        }

        public void OnRewardVerify(bool rewardVerify)
        {
            string s = "verify:" + rewardVerify;
            Debug.Log("<Unity Log>..." + s);
            // A failed verification sends no event, so DelOnReward runs only for verified rewards.
            if (!rewardVerify)
            {
                return;
            }
            TypeEventSystem.Send(new EventAds { OnReward = true, platform = (int)API_ID.BelvaTix, IdAndroid = example.AdsID });
        }

        public void OnSkippedVideo()
        {
            string warningTip = "expressrewardAd" + " OnSkippedVideo for Android";
            Debug.Log("<Unity Log>..." + warningTip);
        }

        public void OnWaterfallRitFillFail(string fillFailMessageInfo)
        {
            Debug.Log("<Unity Log>...fillFailMessageInfo:" + fillFailMessageInfo);
            // Only MsgError is set here, unlike load errors, which also carry MsgCode.
            TypeEventSystem.Send(new EventAds { OnError = true, platform = (int)API_ID.BelvaTix, IdAndroid = example.AdsID, MsgError = fillFailMessageInfo });
            
        }

        public void OnAdShowFailed(int errcode, string errorMsg)
        {
            Debug.Log("<Unity Log>...OnAdShowFailed Errcode:" + errcode + ", errMsg:" + errorMsg);
        }
    }

    private class RewardVideoAdListener : ABURewardVideoAdCallback
    {
        private GroMore_Reward example;

        public RewardVideoAdListener(GroMore_Reward example)
        {
            this.example = example;
        }

        public void OnError(int code, string message)
        {
            string strCallbackError = "OnRewardVideoAdLoadError-- code : " + code + "--message : " + message;
            Debug.LogError("<Unity Log>..." + strCallbackError);
            // The load error is forwarded as an OnError event, which leads EventAdsOnReward to
            // push the code and message and call DelOnError.
            TypeEventSystem.Send(new EventAds { OnError = true, platform = (int)API_ID.BelvaTix, IdAndroid = example.AdsID, MsgError = message, MsgCode = code.ToString() });
        }

        public void OnRewardVideoAdLoad(object ad)
        {
            Debug.Log("<Unity Log>...OnRewardVideoAdLoad");
        }

        public void OnRewardVideoAdCached()
        {
            Debug.Log("<Unity Log>...OnRewardVideoCached");
            // Setting the flag before calling ShowRewardAd is required, since that method returns
            // early and reloads while the flag is false.
            rewardVideoAdLoadSuccess = true;
            example.ShowRewardAd();
        }
    }


    public void LoadNormalNativeAd()
    {
        // Requests one native ad for AdsID without express rendering; the result arrives in
        // FeedAdListener.OnFeedAdLoad.
        ABUNativeAd.LoadNativeAd(new ABUAdUnit.Builder()
            .SetCodeId(AdsID)
            .SetAdmobNativeAdOptions(getAdmobNativeAdOptions())
            .SetTTVideoOption(getFullVideoOrFeedTTVideoOption(false, false))
            .SetExpressIfCan(false)
            .SetImageAcceptedSize(900, 1200)
            .SetAdCount(1) //请求广告数量为1到3条
            .Build(), new FeedAdListener(this));
        nativeAdExpressed = false;
    }

    private AndroidJavaObject getAdmobNativeAdOptions()
    {
        if (null == mAdManager)
        {
            mAdManager = ABUAdSDK.GetAdManager();
        }
        return mAdManager.Call<AndroidJavaObject>("getAdmobNativeAdOptions");
    }

    private AndroidJavaObject getFullVideoOrFeedTTVideoOption(bool useExpress2IfCanForGDT, bool muted)
    {
        if (null == mAdManager)
        {
            mAdManager = ABUAdSDK.GetAdManager();
        }
        return mAdManager.Call<AndroidJavaObject>("getTTVideoOption", useExpress2IfCanForGDT, muted);
    }

    private class FeedAdListener : ABUFeedAdListener
    {
        private GroMore_Reward example;
        public FeedAdListener(GroMore_Reward example)
        {
            this.example = example;
        }

        public void OnError(int code, string message)
        {
            string strCallbackError = "NativeAd OnError-- code : " + code + "--message : " + message;
            Debug.LogError("<Unity Log>..." + strCallbackError);
        }

        public void OnFeedAdLoad(AndroidJavaObject list, List<ABUNativeAd> nativeAds)
        {
            string strSuccess = "NativeAd onSuccess : ";
            Debug.LogError("<Unity Log>..." + strSuccess);
            // The count is read from the Java list, but the ad shown is taken from the managed
            // nativeAds list at index 0.
            int size = list.Call<int>("size");
            Debug.Log("OnFeedAdLoad size " + size);
            if (size > 0)
            {
                // Only the first ad is kept and shown even if the list holds more.
                example.mNativeAd = list.Call<AndroidJavaObject>("get", 0);

                ABUNativeAd ttNativeAd = nativeAds[0];
                //设置广告行为的监听器
                ttNativeAd.SetAdInteractionListener(new NativeAdInteractionCallback(example));

                // Shows the native ad at index 0 with zero offsets.
                ttNativeAd.ShowNativeAd(0, 0f, 0f);
                                

            }
        }

        public void OnWaterfallRitFillFail(string fillFailMessageInfo)
        {
            Debug.Log("<Unity Log>...fillFailMessageInfo:" + fillFailMessageInfo);
        }

    }

    private class NativeAdInteractionCallback : ABUNativeAdInteractionCallback
    {
        private GroMore_Reward example;
        public NativeAdInteractionCallback(GroMore_Reward example)
        {
            this.example = example;
        }

        public void OnAdClicked(int index)
        {
            string strClicked = "OnAdClicked";
            Debug.LogError("<Unity Log>..." + strClicked);
        }


        public void OnAdShow(int index)
        {
            string strShow = "OnAdShow";
            Debug.LogError("<Unity Log>..." + strShow);
            // Both native ad references are cleared once an ad is shown, and again on dismiss.
            example.nativeAd = null;
            example.expressNativeAd = null;
        }


        public void OnAdDismiss(int index)
        {
            string strclose = "OnAdDismiss";
            Debug.LogError("<Unity Log>..." + strclose);
            example.nativeAd = null;
            example.expressNativeAd = null;
        }


        public void OnRenderFail(string msg, int code)
        {
            string strCallbackError = "OnRenderFail";
            Debug.LogError("<Unity Log>..." + strCallbackError);
        }


        public void OnRenderSuccess(float width, float height)
        {
            string strCallbackError = "OnRenderSuccess";
            Debug.LogError("<Unity Log>..." + strCallbackError);
        }
    }




}
