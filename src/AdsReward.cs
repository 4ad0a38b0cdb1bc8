using System;

/// <summary>
/// Ad networks, as the platform number of EventAds.
/// </summary>
public enum API_ID
{
	BelvaTix,
	ZalvaVel,
}

/// <summary>
/// One rewarded ad of a network: the unit it loads (IdAndroid), the ad id its events report
/// (AdsID), the clicks of the showing, and what the caller wants done on reward, error and close.
/// </summary>
public abstract class AdsReward
{
	public string IdAndroid;
	public string AdsID;
	/// <summary>
	/// Clicks during the current showing.
	/// </summary>
	public int IsShowOnce;
	public Action<string> DelOnReward;
	public Action DelOnError;
	public Action DelOnClose;

	protected AdsReward(string id)
	{
		IdAndroid = id;
		AdsID = id;
	}
}
