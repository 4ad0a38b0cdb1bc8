using UnityEngine;
using ByteDance.Union;
using UnityEngine.UI;

public class GroMore_MustClose

{
    AndroidJavaObject mAdManager;

    private static bool fullVideoAdLoadSuccess;
    private static bool interstitialAdLoadSuccess;
    public void LoadExpressFullscreenV()
    {
        string unitID = "";
#if UNITY_IOS
        unitID = "YOUR_FULLSCREEN_AD_UNIT_ID"; //for iOS
#else
        unitID = "YOUR_FULLSCREEN_AD_UNIT_ID";
#endif
        LoadFullscreenAd(unitID, true);
    }

    public void LoadNormalFullscreenV()
    {
        string unitID = "";
#if UNITY_IOS
        unitID = "YOUR_FULLSCREEN_AD_UNIT_ID"; //for iOS
#else
        unitID = "YOUR_FULLSCREEN_AD_UNIT_ID";
#endif
        LoadFullscreenAd(unitID, false);
    }

    private void LoadFullscreenAd(string unitID, bool useExpress2IfCanForGDT)
    {
        ABUFullScreenVideoAd.LoadFullScreenVideoAd(new ABUAdUnit.Builder()
            .SetCodeId(unitID)
            .SetUseExpress2IfCanForGDT(useExpress2IfCanForGDT)
            .SetImageAcceptedSize(1080, 1920)
            .SetTTVideoOption(getFullVideoOrFeedTTVideoOption(useExpress2IfCanForGDT, false))
            .Build(), new FullScreenVideoAdCallback(this));
    }

    public void ShowFullscreenAd()
    {
        if (!fullVideoAdLoadSuccess)
        {
            string strShowVideoAdErr = "请先加载广告或等待广告加载完成";
            Debug.Log("<Unity Log>..." + strShowVideoAdErr);
            return;
        }
        ABUFullScreenVideoAd.ShowFullVideoAd(new FullScreenVideoAdInteractionCallback(this));
    }

    private AndroidJavaObject getFullVideoOrFeedTTVideoOption(bool useExpress2IfCanForGDT, bool muted)
    {
        if (null == mAdManager)
        {
            mAdManager = ABUAdSDK.GetAdManager();
        }
        return mAdManager.Call<AndroidJavaObject>("getTTVideoOption", useExpress2IfCanForGDT, muted);
    }

    private class FullScreenVideoAdCallback : ABUFullScreenVideoAdCallback
    {
        private GroMore_MustClose example;

        public FullScreenVideoAdCallback(GroMore_MustClose example)
        {
            this.example = example;
        }

        public void OnError(int code, string message)
        {
            string strCallbackError = "OnFullScreenError-- code : " + code + "--message : " + message;
            Debug.LogError("<Unity Log>..." + strCallbackError);
        }

        public void OnFullScreenVideoAdLoad(object ad)
        {
            Debug.Log("<Unity Log>...OnFullScreenVideoAdLoad");
        }

        public void OnFullScreenVideoAdCached()
        {
            Debug.Log("<Unity Log>...OnFullScreenVideoAdCached");
            fullVideoAdLoadSuccess = true;
            example.ShowFullscreenAd();
        }
    }



    private class FullScreenVideoAdInteractionCallback : ABUFullScreenVideoAdInteractionCallback
    {
        private GroMore_MustClose example;

        public FullScreenVideoAdInteractionCallback(GroMore_MustClose example)
        {
            this.example = example;
        }

        public void OnViewRenderFail(int code, string message)
        {
            string strShowRenderFail = "code : " + code + "--message = " + message;
            Debug.Log("<Unity Log>..." + strShowRenderFail);
        }

        public void OnAdShow()
        {
            Debug.Log("<Unity Log>...FullScreenVideoAd show");
            fullVideoAdLoadSuccess = false;
            string ecpm = ABUFullScreenVideoAd.GetPreEcpm();
            string ritID = ABUFullScreenVideoAd.GetAdNetworkRitId();
            ABUAdnType adnType = ABUFullScreenVideoAd.GetAdNetworkPlaformId();
            Debug.Log("<Unity Log>...Best FullScreenVideoAd adnType:" + adnType + ", ecpm:" + ecpm + ",  ritID:" + ritID);
        }

        public void OnAdVideoBarClick()
        {
            Debug.Log("<Unity Log>...FullScreenVideoAd bar click");
        }

        public void OnAdClose()
        {
            Debug.Log("<Unity Log>...FullScreenVideoAd close");
            fullVideoAdLoadSuccess = false;
        }

        public void OnVideoComplete()
        {
            Debug.Log("<Unity Log>...FullScreenVideoAd complete");
        }

        public void OnVideoError(int errCode, string errMsg)
        {
            Debug.LogError(" < Unity Log > ...play error code:" + errCode + ",errMsg:" + errMsg);
        }

        public void OnSkippedVideo()
        {
            string warningTip = "FullScreenVideoAd" + " OnSkippedVideo for Android";
            Debug.Log(" <Unity Log> ..." + warningTip);
        }

        public void OnWaterfallRitFillFail(string fillFailMessageInfo) {
            Debug.Log("<Unity Log>...fillFailMessageInfo:" + fillFailMessageInfo);
        }

        public void OnAdShowFailed(int errcode, string errorMsg)
        {
            Debug.Log("<Unity Log>...OnAdShowFailed Errcode:" + errcode + ", errMsg:" + errorMsg);
        }

    }



    public void LoadInterstitalAd(bool useExpress2IfCanForGDT)
    {
        string unitID = "";
#if UNITY_IOS
        unitID = "YOUR_FULLSCREEN_AD_UNIT_ID"; 
#else
        unitID = "YOUR_FULLSCREEN_AD_UNIT_ID";
#endif
        ABUInterstitialAd.LoadInterstitialAd(new ABUAdUnit.Builder()
            .SetCodeId(unitID)
            .SetImageAcceptedSize(414, 300)
            .SetExpressIfCan(true)
            .SetTTVideoOption(getFullVideoOrFeedTTVideoOption(useExpress2IfCanForGDT, false))
            .SetUseExpress2IfCanForGDT(useExpress2IfCanForGDT)
            .Build(), new InterstitialAdCallback(this));
    }

    private void ShowInterstitalAd()
    {
        if (!interstitialAdLoadSuccess)
        {
            string strShowAdErr = "请先加载广告或等待广告加载完成";
            Debug.Log("<Unity Log>..." + strShowAdErr);
            return;
        }
        ABUInterstitialAd.ShowInteractionAd(new InterstitialAdInteractionCallback(this));
    }

    private class InterstitialAdCallback : ABUInterstitialAdCallback
    {
        private GroMore_MustClose example;

        public InterstitialAdCallback(GroMore_MustClose example)
        {
            this.example = example;
        }

        public void OnError(int code, string message)
        {
            string strCallbackError = "OnError-- code : " + code + "--message : " + message;
            Debug.LogError("<Unity Log>..." + strCallbackError);
        }

        public void OnInterstitialAdLoad(object ad)
        {
            Debug.Log("<Unity Log>...OnInterstitialAdLoad");
            interstitialAdLoadSuccess = true;
            example.ShowInterstitalAd();
        }
    }

    private class InterstitialAdInteractionCallback : ABUInterstitialAdInteractionCallback
    {
        private GroMore_MustClose example;

        public InterstitialAdInteractionCallback(GroMore_MustClose example)
        {
            this.example = example;
        }

        public void OnAdClicked()
        {
            Debug.Log("<Unity Log>...InterstitialAd click");
        }

        public void OnAdShow()
        {
            Debug.Log("<Unity Log>...InterstitialAd OnAdShow");
            interstitialAdLoadSuccess = false;
            string ecpm = ABUInterstitialAd.GetPreEcpm();
            string ritID = ABUInterstitialAd.GetAdNetworkRitId();
            ABUAdnType adnType = ABUInterstitialAd.GetAdNetworkPlaformId();
            Debug.Log("<Unity Log>...Best InterstitialAd adnType:" + adnType + ", ecpm:" + ecpm + ",  ritID:" + ritID);
        }

        public void OnAdDismiss()
        {
            Debug.Log("<Unity Log>...InterstitialAd OnAdDismiss");
            interstitialAdLoadSuccess = false;
        }

        public void OnWaterfallRitFillFail(string fillFailMessageInfo) {
            Debug.Log("<Unity Log>...fillFailMessageInfo:" + fillFailMessageInfo);
        }
        public void OnAdShowFailed(int errcode, string errorMsg)
        {
            Debug.Log("<Unity Log>...OnAdShowFailed Errcode:" + errcode + ", errMsg:" + errorMsg);
        }
    }
}
