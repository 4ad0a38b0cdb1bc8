using System.Collections.Generic;
using CL;
using QFramework;
using QFramework.Example;
using UnityEngine;

/// <summary>
/// The main screen's clock. Once a second (real time) it drains power while the street is sped
/// up and reports what was spent, refreshes the main screen's values, brings the street roles
/// out (SpawnTourist.UpdateNpc), and lets a booth or a customer say something at the intervals
/// the init params give.
/// </summary>
public class MyTimer : MonoSingleton<MyTimer>
{
	/// <summary>
	/// Power spent and not yet reported to the server.
	/// </summary>
	public float UserPowerForSub;

	private bool mIsRun;
	private float mSecPass;
	private float mTimeBoothTalk;
	private float mTimeAiTalk;

	/// <summary>
	/// Starts the clock; PdMain calls it on every entry to the main screen.
	/// </summary>
	public override void OnSingletonInit()
	{
		mIsRun = true;
	}

	public void SetTalkOnBooth()
	{
		mTimeBoothTalk = DataMng.mGlobalParams.data.GetTimeBoothTalk();
	}

	public void SetTalkOnAi()
	{
		mTimeAiTalk = DataMng.mGlobalParams.data.GetTimeCustomerTalk();
	}

	private void Update()
	{
		if (!mIsRun) return;
		mSecPass += Time.unscaledDeltaTime;
		if (mSecPass < 1f) return;
		mSecPass -= 1f;
		UpdateSec();
	}

	private void UpdateSec()
	{
		DataMng mng = DataMng.Instance;
		if (null == mng.HomeIndex.data) return;

		VmNewGameMain vm = VmCenter.GetVm<VmNewGameMain>();
		ItemUserPower power = mng.DataItemUserPower;
		if (Time.timeScale > 1)
		{
			power.Sub(1);
			// With no power left the speed-up ends.
			if (power.power <= 0)
			{
				vm.BtnAddSpeedCancel.DelOnBtn();
			}
		}

		if (UserPowerForSub >= 1)
		{
			WebCenter.ReqSubUserPower(UserPowerForSub);
		}

		// Negative tells the speed-up button that no power is left.
		vm.AddSpeedPerIn100.Value = power.power > 0 ? power.power * 100f / power.max : -1;
		mng.UpdateMainValues();

		mTimeBoothTalk -= 1;
		if (mTimeBoothTalk <= 0)
		{
			SetTalkOnBooth();
			TalkOnBooth();
		}

		SpawnTourist.Ins.UpdateNpc();

		mTimeAiTalk -= 1;
		if (mTimeAiTalk <= 0)
		{
			SetTalkOnAi();
			PoolObj.Spawn<UiItemGameTalkOnAi>(UIKit.GetPanel<UiGameEffect>().transform).GetOne();
		}
	}

	/// <summary>
	/// The board of one open booth, chosen at random, shows a line of its talk.
	/// </summary>
	private void TalkOnBooth()
	{
		List<ShopBooth> open = MonoSingleton<ShopMng>.Instance.mShops.FindAll(s => null != s.mData && s.mData.status);
		if (0 == open.Count) return;
		ShopBooth shop = open[UnityEngine.Random.Range(0, open.Count)];
		shop.TanFan.SetData(shop.mData);
		shop.TanFan.GetOne();
	}
}
