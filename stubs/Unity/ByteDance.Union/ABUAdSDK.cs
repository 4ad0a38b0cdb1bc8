// Stand-in for the GroMore ad SDK (ByteDance.Union ABU* types): a plain ad network that loads on the next frame and shows nothing.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ByteDance.Union
{
	public enum ABUAdnType
	{
		None,
		StandIn
	}

	public static class ABUAdSDK
	{
		/// <summary>When set (by a test), every load reports OnError instead of an ad.</summary>
		public static bool FailLoads;

		/// <summary>When set (by a test), the viewer clicks the bar of each rewarded video that many times.</summary>
		public static int BarClicks;

		public const int LoadErrorCode = 20001;

		public const string LoadErrorMessage = "no ad to fill";

		public static AndroidJavaObject GetAdManager()
		{
			return new AndroidJavaObject("AdManager");
		}

		private static readonly List<KeyValuePair<int, Action>> mPending = new List<KeyValuePair<int, Action>>();

		/// <summary>Runs the callback on the next frame, as the SDK reports back later than the call.</summary>
		internal static void NextFrame(Action action)
		{
			mPending.Add(new KeyValuePair<int, Action>(Time.frameCount, action));
			EngineLoop.OnFrame -= RunPending;
			EngineLoop.OnFrame += RunPending;
		}

		private static void RunPending(float deltaTime)
		{
			List<Action> due = new List<Action>();
			mPending.RemoveAll(p =>
			{
				if (p.Key < Time.frameCount)
				{
					due.Add(p.Value);
					return true;
				}
				return false;
			});
			if (mPending.Count == 0)
			{
				EngineLoop.OnFrame -= RunPending;
			}
			foreach (Action action in due)
			{
				action();
			}
		}
	}

	public class ABUAdUnit
	{
		public string CodeId { get; private set; }

		public class Builder
		{
			private readonly ABUAdUnit mUnit = new ABUAdUnit();

			public Builder SetCodeId(string codeId) { mUnit.CodeId = codeId; return this; }
			/// <summary>
			/// Every setter except SetCodeId ignores its value and returns the builder, so the
			/// built unit carries only the code id; the SDK's builder keeps each setting for the ad
			/// request.
			/// </summary>
			public Builder SetAutoRefreshTime(int seconds) { return this; }
			public Builder SetImageAcceptedSize(int width, int height) { return this; }
			public Builder SetUseExpress2IfCanForGDT(bool value) { return this; }
			public Builder SetTTVideoOption(AndroidJavaObject option) { return this; }
			public Builder SetExpressIfCan(bool value) { return this; }
			public Builder SetRewardName(string name) { return this; }
			public Builder SetRewardAmount(int amount) { return this; }
			public Builder SetUserID(string userId) { return this; }
			public Builder SetMediaExtra(string extra) { return this; }
			public Builder setCustomData(Dictionary<string, string> data) { return this; }
			public Builder SetAdmobNativeAdOptions(AndroidJavaObject options) { return this; }
			public Builder SetAdCount(int count) { return this; }

			public ABUAdUnit Build()
			{
				return mUnit;
			}
		}
	}

	public interface ABUBannerAdCallback
	{
		void OnError(int code, string message);
		void OnBannerAdLoad(ABUBannerAd ad);
		void OnWaterfallRitFillFail(string fillFailMessageInfo);
	}

	public interface ABUBannerAdInteractionCallback
	{
		void OnAdClicked();
		void OnAdShow();
		void OnAdDismiss();
	}

	public interface ABUFullScreenVideoAdCallback
	{
		void OnError(int code, string message);
		void OnFullScreenVideoAdLoad(object ad);
		void OnFullScreenVideoAdCached();
	}

	public interface ABUFullScreenVideoAdInteractionCallback
	{
		void OnViewRenderFail(int code, string message);
		void OnAdShow();
		void OnAdVideoBarClick();
		void OnAdClose();
		void OnVideoComplete();
		void OnVideoError(int errCode, string errMsg);
		void OnSkippedVideo();
		void OnWaterfallRitFillFail(string fillFailMessageInfo);
		void OnAdShowFailed(int errcode, string errorMsg);
	}

	public interface ABUInterstitialAdCallback
	{
		void OnError(int code, string message);
		void OnInterstitialAdLoad(object ad);
	}

	public interface ABUInterstitialAdInteractionCallback
	{
		void OnAdClicked();
		void OnAdShow();
		void OnAdDismiss();
		void OnWaterfallRitFillFail(string fillFailMessageInfo);
		void OnAdShowFailed(int errcode, string errorMsg);
	}

	public interface ABURewardVideoAdCallback
	{
		void OnError(int code, string message);
		void OnRewardVideoAdLoad(object ad);
		void OnRewardVideoAdCached();
	}

	public interface ABURewardAdInteractionCallback
	{
		void OnViewRenderFail(int code, string message);
		void OnRewardVerifyFail();
		void OnAdShow();
		void OnAdVideoBarClick();
		void OnAdClose();
		void OnVideoComplete();
		void OnVideoError(int errCode, string errMsg);
		void OnRewardVerify(bool rewardVerify);
		void OnSkippedVideo();
		void OnWaterfallRitFillFail(string fillFailMessageInfo);
		void OnAdShowFailed(int errcode, string errorMsg);
	}

	public interface ABUFeedAdListener
	{
		void OnError(int code, string message);
		void OnFeedAdLoad(AndroidJavaObject list, List<ABUNativeAd> nativeAds);
		void OnWaterfallRitFillFail(string fillFailMessageInfo);
	}

	public interface ABUNativeAdInteractionCallback
	{
		void OnAdClicked(int index);
		void OnAdShow(int index);
		void OnAdDismiss(int index);
		void OnRenderFail(string msg, int code);
		void OnRenderSuccess(float width, float height);
	}

	/// <summary>What the last shown ad of one format reports through GetPreEcpm and the other getters.</summary>
	internal class AdInfo
	{
		internal string ritId;

		internal string Ecpm()
		{
			// A fixed "0" for every ad, where the SDK reports the eCPM of the ad that was actually
			// shown.
			return "0";
		}
	}

	public class ABUBannerAd
	{
		private static readonly AdInfo mInfo = new AdInfo();

		/// <summary>Loads a banner; a banner shows itself once loaded.</summary>
		public static void LoadBannerAd(ABUAdUnit unit, ABUBannerAdCallback callback, ABUBannerAdInteractionCallback interactionCallback)
		{
			ABUAdSDK.NextFrame(() =>
			{
				if (ABUAdSDK.FailLoads)
				{
					callback.OnError(ABUAdSDK.LoadErrorCode, ABUAdSDK.LoadErrorMessage);
					return;
				}
				mInfo.ritId = unit.CodeId;
				callback.OnBannerAdLoad(new ABUBannerAd());
				interactionCallback.OnAdShow();
			});
		}

		public static void destroyBannerAd()
		{
		}

		public static string GetPreEcpm() { return mInfo.Ecpm(); }
		public static string GetAdNetworkRitId() { return mInfo.ritId; }
		/// <summary>
		/// Always StandIn, a value the SDK's enum does not have, where the SDK names the ad network
		/// that filled the ad.
		/// </summary>
		public static ABUAdnType GetAdNetworkPlaformId() { return ABUAdnType.StandIn; }
	}

	public class ABUFullScreenVideoAd
	{
		private static readonly AdInfo mInfo = new AdInfo();
		private static string mLoaded;

		public static void LoadFullScreenVideoAd(ABUAdUnit unit, ABUFullScreenVideoAdCallback callback)
		{
			ABUAdSDK.NextFrame(() =>
			{
				if (ABUAdSDK.FailLoads)
				{
					callback.OnError(ABUAdSDK.LoadErrorCode, ABUAdSDK.LoadErrorMessage);
					return;
				}
				mLoaded = unit.CodeId;
				callback.OnFullScreenVideoAdLoad(new object());
				callback.OnFullScreenVideoAdCached();
			});
		}

		public static void ShowFullVideoAd(ABUFullScreenVideoAdInteractionCallback callback)
		{
			mInfo.ritId = mLoaded;
			// Show, completion and close all arrive in the same frame with no playing time between
			// them, where the SDK's video first plays for its length.
			ABUAdSDK.NextFrame(() =>
			{
				callback.OnAdShow();
				callback.OnVideoComplete();
				callback.OnAdClose();
			});
		}

		public static string GetPreEcpm() { return mInfo.Ecpm(); }
		public static string GetAdNetworkRitId() { return mInfo.ritId; }
		public static ABUAdnType GetAdNetworkPlaformId() { return ABUAdnType.StandIn; }
	}

	public class ABUInterstitialAd
	{
		private static readonly AdInfo mInfo = new AdInfo();
		private static string mLoaded;

		public static void LoadInterstitialAd(ABUAdUnit unit, ABUInterstitialAdCallback callback)
		{
			ABUAdSDK.NextFrame(() =>
			{
				if (ABUAdSDK.FailLoads)
				{
					callback.OnError(ABUAdSDK.LoadErrorCode, ABUAdSDK.LoadErrorMessage);
					return;
				}
				mLoaded = unit.CodeId;
				callback.OnInterstitialAdLoad(new object());
			});
		}

		public static void ShowInteractionAd(ABUInterstitialAdInteractionCallback callback)
		{
			mInfo.ritId = mLoaded;
			// The ad is shown and dismissed in one frame, without waiting for a viewer to close it
			// as the SDK does.
			ABUAdSDK.NextFrame(() =>
			{
				callback.OnAdShow();
				callback.OnAdDismiss();
			});
		}

		public static string GetPreEcpm() { return mInfo.Ecpm(); }
		public static string GetAdNetworkRitId() { return mInfo.ritId; }
		public static ABUAdnType GetAdNetworkPlaformId() { return ABUAdnType.StandIn; }
	}

	public class ABURewardVideoAd
	{
		private static readonly AdInfo mInfo = new AdInfo();
		private static string mLoaded;

		public static void LoadRewardVideoAd(ABUAdUnit unit, ABURewardVideoAdCallback callback)
		{
			ABUAdSDK.NextFrame(() =>
			{
				if (ABUAdSDK.FailLoads)
				{
					callback.OnError(ABUAdSDK.LoadErrorCode, ABUAdSDK.LoadErrorMessage);
					return;
				}
				mLoaded = unit.CodeId;
				callback.OnRewardVideoAdLoad(new object());
				callback.OnRewardVideoAdCached();
			});
		}

		/// <summary>The video "plays" at once: shown, bar clicks (BarClicks), reward verified, completed, closed.</summary>
		public static void ShowRewardVideoAd(ABURewardAdInteractionCallback callback)
		{
			mInfo.ritId = mLoaded;
			ABUAdSDK.NextFrame(() =>
			{
				callback.OnAdShow();
				for (int i = 0; i < ABUAdSDK.BarClicks; i++) callback.OnAdVideoBarClick();
				// Verification always reports true, and OnRewardVerifyFail, OnSkippedVideo and the
				// error callbacks are never raised here.
				callback.OnRewardVerify(true);
				callback.OnVideoComplete();
				callback.OnAdClose();
			});
		}

		public static string GetPreEcpm() { return mInfo.Ecpm(); }
		public static string GetAdNetworkRitId() { return mInfo.ritId; }
		public static ABUAdnType GetAdNetworkPlaformId() { return ABUAdnType.StandIn; }
	}

	public class ABUNativeAd
	{
		private ABUNativeAdInteractionCallback mInteraction;

		public static void LoadNativeAd(ABUAdUnit unit, ABUFeedAdListener listener)
		{
			ABUAdSDK.NextFrame(() =>
			{
				if (ABUAdSDK.FailLoads)
				{
					listener.OnError(ABUAdSDK.LoadErrorCode, ABUAdSDK.LoadErrorMessage);
					return;
				}
				listener.OnFeedAdLoad(new AndroidJavaObject("java.util.ArrayList"), new List<ABUNativeAd> { new ABUNativeAd() });
			});
		}

		public void SetAdInteractionListener(ABUNativeAdInteractionCallback callback)
		{
			mInteraction = callback;
		}

		public void ShowNativeAd(int index, float x, float y)
		{
			ABUNativeAdInteractionCallback callback = mInteraction;
			ABUAdSDK.NextFrame(() => callback?.OnAdShow(index));
		}
	}
}
