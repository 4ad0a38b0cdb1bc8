/*
 * Forwards ad events from the type event system to the AdsReward base delegates, acting only on
 * events whose platform is 3. The constructor registers the handler, and the handler routes
 * reward, click, error and close flags to callbacks and server reports.
 */
using QFramework;
using QFramework.Example;
using UnityEngine;

public class Gm_Ads_Reward : AdsReward
{
    public Gm_Ads_Reward(string id) : base(id)
    {
        //监听广告操作
        TypeEventSystem.Register<EventAds>(EventAdsOnReward);
    }
    private void EventAdsOnReward(EventAds ea)
    {
        // The four checks are independent ifs, so one event carrying several flags runs each
        // matching branch in this order.
        if (ea.OnReward && 3 == ea.platform)
        {
            // An id not found among the bottom_ads values sets the tip type to 3, and a found one
            // sets it to 2, before DelOnReward runs, so the callback already sees the new type.
            if (DataMng.mGlobalParams.data.bottom_ads.Find(s => s.val.Equals(ea.IdAndroid)) == null)//（精灵广告 只提示领取好友送的啤酒金币）   （新游有礼 领取啤酒和金币）
            {
                VmDlgTipGetFriCoin.type = 3;
            }
            else
            {
                VmDlgTipGetFriCoin.type = 2;
            }
            DelOnReward?.Invoke(ea.IdAndroid);
        }
        if (ea.OnClick && 3 == ea.platform)
        {
            WebCenter.ReqAdsClick(3, ea.IdAndroid, ea.NumClick);
        }
        if (ea.OnError && 3 == ea.platform)
        {
            // The error is reported to the server before DelOnError runs.
            WebCenter.ReqAdsPush(3, ea.IdAndroid, ea.MsgCode, ea.MsgError);
            DelOnError?.Invoke();
        }
        if (ea.OnClose && 3 == ea.platform)
        {
            DelOnClose?.Invoke();
        }
    }
}
