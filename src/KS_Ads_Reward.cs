using QFramework;
using QFramework.Example;
using UnityEngine;

/// <summary>
/// Same event handling as GroMore_Reward, keyed to ZalvaVel, with no OnShow branch.
/// </summary>
public class KS_Ads_Reward : AdsReward
{
    public KS_Ads_Reward(string id) : base(id)
    {
        // Every instance registers, so each one handles ZalvaVel events.
        TypeEventSystem.Register<EventAds>(
           EventAdsOnReward);
    }
    void EventAdsOnReward(EventAds ea)
    {
        if (ea.OnReward && (int)API_ID.ZalvaVel == ea.platform) // 接收广告平台的奖励
        {
            DelOnReward(ea.IdAndroid);
        }

        if (ea.OnClick && (int)API_ID.ZalvaVel == ea.platform) // 点击次数
        {
            WebCenter.ReqAdsClick((int)API_ID.ZalvaVel, ea.IdAndroid, ea.NumClick);
        }

        if (ea.OnError && (int)API_ID.ZalvaVel == ea.platform) //报错情况
        {
            WebCenter.ReqAdsPush((int)API_ID.ZalvaVel, ea.IdAndroid, ea.MsgCode, ea.MsgError);
            DelOnError();
        }
    }
    
}
