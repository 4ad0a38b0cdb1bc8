using QFramework;
using UnityEngine;

/// <summary>
/// Calls into the Android side of the app (the Unity activity): the version, WeChat sign-in, app
/// update, purchases, partner task pages and customer service.
/// </summary>
public class BridgeAndroid : MonoSingleton<BridgeAndroid>
{
	private AndroidJavaObject mActivity;

	private AndroidJavaObject Activity
	{
		get
		{
			if (null == mActivity)
			{
				mActivity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
			}

			return mActivity;
		}
	}

	/// <summary>
	/// The app's version name, e.g. "1.0.3".
	/// </summary>
	public string GetNowVersion()
	{
		return Activity.Call<string>("GetNowVersion");
	}

	/// <summary>
	/// Signs in with WeChat; the code WeChat gives back registers or logs in the player.
	/// </summary>
	public void WeChatLogon(string state)
	{
		string code = Activity.Call<string>("WeChatLogon", state);
		if (string.IsNullOrEmpty(code)) return;
		WebCenter.ReqWechatRegister(code, 0, SystemInfo.deviceModel, SystemInfo.operatingSystem);
	}

	public void AppUpdate()
	{
		Activity.Call("AppUpdate");
	}

	public void onEventPurchase(string type)
	{
		Activity.Call("onEventPurchase", type);
	}

	public void OpenMoneyTask(string userId, string token)
	{
		Activity.Call("OpenMoneyTask", userId, token);
	}

	public void OpenGameCenter(string userId, int type)
	{
		Activity.Call("OpenGameCenter", userId, type);
	}

	public void OpenYuWan(string userId)
	{
		Activity.Call("OpenYuWan", userId);
	}

	public void OpenDyActivity(string userId, int type, string url)
	{
		Activity.Call("OpenDyActivity", userId, type, url);
	}

	public void OpenTooMee(string userId)
	{
		Activity.Call("OpenTooMee", userId);
	}

	public void OpenMiniProgram(string appletId, string page)
	{
		Activity.Call("OpenMiniProgram", appletId, page);
	}

	public void LoginCustomerService(string userId)
	{
		Activity.Call("LoginCustomerService", userId);
	}

	public void ContactCustomerService(string nickName, string headImg, string userId, string extra)
	{
		Activity.Call("ContactCustomerService", nickName, headImg, userId, extra);
	}
}
