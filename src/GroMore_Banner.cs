using QFramework.Example;
using System.Collections.Generic;
using UnityEngine;
using ByteDance.Union;
using UnityEngine.UI;

public class GroMore_Banner
{

    private ABUBannerAd bannerAd;
    public void LoadBannerAd()
    {
        string unitID = "";
#if UNITY_IOS
       unitID = "";
#else
        unitID = "YOUR_BANNER_AD_UNIT_ID";
#endif
        ABUBannerAd.LoadBannerAd(new ABUAdUnit.Builder()
             .SetCodeId(unitID)
             .SetAutoRefreshTime(20)
             .SetImageAcceptedSize(Screen.width, Screen.height / 10)
            .Build(), new BannerAdCallback(this), new BannerAdInteractionCallback(this));
    }

    public void HideBannerAd()
    {
        ABUBannerAd.destroyBannerAd();
    }

    private List<ABUBannerAd> bList = new List<ABUBannerAd>();

    private class BannerAdCallback : ABUBannerAdCallback
    {
        private GroMore_Banner example;

        public BannerAdCallback(GroMore_Banner example)
        {
            this.example = example;
        }

        public void OnError(int code, string message)
        {
        }

        public void OnBannerAdLoad(ABUBannerAd ad)
        {
            Debug.Log("<Unity Log>...OnBannerAdLoad");
        }

        public void OnWaterfallRitFillFail(string fillFailMessageInfo) {
            Debug.Log("<Unity Log>...fillFailMessageInfo:" + fillFailMessageInfo);
        }
    }

    private class BannerAdInteractionCallback : ABUBannerAdInteractionCallback
    {
        private GroMore_Banner example;

        public BannerAdInteractionCallback(GroMore_Banner example)
        {
            this.example = example;
        }

        public void OnAdClicked()
        {
            Debug.Log("<Unity Log>...BannerAd OnAdClicked");
        }

        public void OnAdShow()
        {
            Debug.Log("<Unity Log>...BannerAd OnAdShow");
            string ecpm = ABUBannerAd.GetPreEcpm();
            string ritID = ABUBannerAd.GetAdNetworkRitId();
            ABUAdnType adnType = ABUBannerAd.GetAdNetworkPlaformId();
            Debug.Log("<Unity Log>...Best BannerAd adnType:" + adnType + ", ecpm:" + ecpm + ",  ritID:" + ritID);
        }

        public void OnAdDismiss()
        {
            Debug.Log("<Unity Log>...BannerAd OnAdDismiss");
        }
    }



}
