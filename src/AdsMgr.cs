using System;
using System.Collections.Generic;
using QFramework;
using UnityEngine;

/// <summary>
/// Shows the ads: rewarded videos through GroMore_Reward (the other networks' classes answer
/// their own events), the banner, the full-screen ads and the splash.
/// </summary>
public class AdsMgr : Singleton<AdsMgr>
{
	public static AdsMgr Ins
	{
		get { return Instance; }
	}

	/// <summary>
	/// Ad unit ids by reward type and network (API_ID).
	/// </summary>
	public string[,] IdReward = new string[32, 2];
	/// <summary>
	/// The network of the next rewarded ad (API_ID).
	/// </summary>
	public int AdsTypeReward = (int)API_ID.BelvaTix;

	private GroMore_Reward mReward;
	private KS_Ads_Reward mKsReward;
	private Gm_Ads_Reward mGmReward;
	private GroMore_Banner mBanner;
	private GroMore_MustClose mMustClose;
	private ItemAdsPlay mAdsPlay;
	private int mCountShow;

	/// <summary>
	/// The caller waiting on the rewarded ad that is showing.
	/// </summary>
	private Action<string> mOnReward;
	private Action mOnError;
	private IBtn mBtn;

	private AdsMgr()
	{
	}

	/// <summary>
	/// The rewarded-video units of the init params' ads (type "reward"), in order, serve the
	/// networks in API_ID order, for every reward type.
	/// </summary>
	public void InitAds(InfoInitParams info)
	{
		List<AdsItem> units = info.data.ads.FindAll(a => "reward" == a.type);
		if (units.Count > 0)
		{
			for (int type = 0; type < IdReward.GetLength(0); type++)
			{
				for (int net = 0; net < IdReward.GetLength(1); net++)
				{
					IdReward[type, net] = units[Math.Min(net, units.Count - 1)].val;
				}
			}
		}

		PlatformInit();
	}

	/// <summary>
	/// Makes the ad objects once; type 0 is the default reward unit.
	/// </summary>
	public void PlatformInit()
	{
		if (null != mReward) return;
		mReward = new GroMore_Reward(IdReward[0, AdsTypeReward]);
		mKsReward = new KS_Ads_Reward(IdReward[0, (int)API_ID.ZalvaVel]);
		mGmReward = new Gm_Ads_Reward(IdReward[0, AdsTypeReward]);
		foreach (AdsReward ads in new AdsReward[] { mReward, mKsReward, mGmReward })
		{
			ads.DelOnReward = OnReward;
			ads.DelOnError = OnError;
			ads.DelOnClose = OnClose;
		}

		mBanner = new GroMore_Banner();
		mMustClose = new GroMore_MustClose();
	}

	/// <summary>
	/// The ad control of a reward reply: with control on, the networks take turns in its rotation.
	/// </summary>
	public void SetAdsPlay(ItemAdsPlay play)
	{
		mAdsPlay = play;
	}

	public void ShowSplashAd()
	{
		PlatformInit();
		mMustClose.LoadNormalFullscreenV();
	}

	public void ShowBanner()
	{
		PlatformInit();
		mBanner.LoadBannerAd();
	}

	public void HideBanner()
	{
		PlatformInit();
		mBanner.HideBannerAd();
	}

	/// <summary>
	/// A full-screen ad after a feature, shown with the feature's chance in 100
	/// (WeightShowMustClose).
	/// </summary>
	public void ShowMustClose(int index)
	{
		PlatformInit();
		if (UnityEngine.Random.Range(0, 100) < DataMng.mGlobalParams.data.WeightShowMustClose[index])
		{
			mMustClose.LoadExpressFullscreenV();
		}
	}

	public void ShowMustClose(SystemFunction function)
	{
		ShowMustClose((int)function);
	}

	/// <summary>
	/// The rewarded ad of a reward type (see IdReward).
	/// </summary>
	public void ShowAdsForReward(int type, Action<string> onReward, IBtn btn = null, Action onError = null)
	{
		NextNetwork();
		ShowAdsForReward(IdReward[type, AdsTypeReward], onReward, btn, onError);
	}

	/// <summary>
	/// Shows a rewarded ad; onReward gets the ad id once the view is verified. On an error the
	/// button is enabled again and no reward is given.
	/// </summary>
	public void ShowAdsForReward(string adsId, Action<string> onReward, IBtn btn = null, Action onError = null)
	{
		if (!SetCaller(onReward, btn, onError)) return;
		mReward.AdsID = adsId;
		mReward.IdAndroid = adsId;
		mReward.ShowRewardAd();
	}

	/// <summary>
	/// The rewarded ad of a visit to a friend (the default unit, with the friend's id).
	/// </summary>
	public void PlayAdsReward(IBtn btn, string idVisit, Action<string> onReward, Action onError = null)
	{
		if (!SetCaller(onReward, btn, onError)) return;
		NextNetwork();
		mReward.AdsID = IdReward[0, AdsTypeReward];
		mReward.IdAndroid = IdReward[0, AdsTypeReward];
		mReward.ShowVisitRewardAd(idVisit);
	}

	/// <summary>
	/// A flagged account or device gets no rewarded ads: it is told so and the button comes back.
	/// </summary>
	private bool SetCaller(Action<string> onReward, IBtn btn, Action onError)
	{
		PlatformInit();
		DataMng mng = DataMng.Instance;
		if (1 == mng.is_spite || mng.is_device_spite)
		{
			Singleton<UiCenter>.Instance.ShowToast(mng.HomeIndex.data.user_data.device_spite_msg);
			btn?.SetEnable(true);
			return false;
		}

		mOnReward = onReward;
		mOnError = onError;
		mBtn = btn;
		return true;
	}

	/// <summary>
	/// With the server's ad control on, each ad takes the next network of its rotation.
	/// </summary>
	private void NextNetwork()
	{
		if (null == mAdsPlay || !mAdsPlay.ads_is_enable_control || 0 == mAdsPlay.rotation.Length) return;
		AdsTypeReward = mAdsPlay.rotation[mCountShow % mAdsPlay.rotation.Length];
		mCountShow++;
	}

	private void OnReward(string adsId)
	{
		Action<string> onReward = mOnReward;
		mOnReward = null;
		mOnError = null;
		mBtn = null;
		onReward?.Invoke(adsId);
	}

	private void OnError()
	{
		Action onError = mOnError;
		IBtn btn = mBtn;
		mOnReward = null;
		mOnError = null;
		mBtn = null;
		btn?.SetEnable(true);
		onError?.Invoke();
	}

	/// <summary>
	/// Closed without a reward: the button comes back.
	/// </summary>
	private void OnClose()
	{
		if (null == mOnReward) return;
		mOnReward = null;
		mOnError = null;
		mBtn?.SetEnable(true);
		mBtn = null;
	}
}
