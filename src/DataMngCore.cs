using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using CL;
using QFramework;
using QFramework.Example;
using UnityEngine;

/// <summary>
/// Holds the game's data: the player's saved progress (mUserData, mUserInfo), the server replies
/// that screens share, and the coin, prosperity and diamond values shown on the main screen.
/// Every cache starts as an empty reply (code 0) so screens can read it before their first fetch.
/// </summary>
public class DataMng : MonoSingleton<DataMng>
{
	public static DataMng Ins
	{
		get { return Instance; }
	}

	public static DataMng ins
	{
		get { return Instance; }
	}

	#region 本地数据
	/// <summary>
	/// Tutorial step, coins, prosperity and counters, saved on this device through CL.DataBase.
	/// </summary>
	public static UserData mUserData = new UserData();
	public static InfoInitParams mGlobalParams = new InfoInitParams();
	public static string UserID = "";
	/// <summary>
	/// The street role that is out now; its id goes with every role request.
	/// </summary>
	public static ItemStreetRole NPC = new ItemStreetRole();
	public static bool ShowOpenEffect;
	public static bool IsJumpCoinNumber;

	public ItemUserInfo mUserInfo = new ItemUserInfo();
	public MusicConfig mMusicConfig = new MusicConfig();
	public ResConfig mResConfig = new ResConfig();
	public string mNowVersion = "";
	#endregion

	#region 服务器数据
	public static InfoUser mInfoUser = new InfoUser();
	public static InfoGetMyMoney mInfoGetMoney = new InfoGetMyMoney();
	public static InfoFriIndex mFriIndex = new InfoFriIndex();
	public static FriendShip mFriendShip = new FriendShip();
	public static Bubble mBubble = new Bubble();
	public static Diamond mDiamond = new Diamond();
	public static DiamondDetail mDiamondDetail = new DiamondDetail();
	public static GetForReward mGetForReward = new GetForReward();
	public static Staplehouse mStaplehouse = new Staplehouse();
	public static TributeReceive mTributeReceive = new TributeReceive();
	public static Sell mSell = new Sell();
	public static SellDetail mSellDetail = new SellDetail();
	public static Prosperous mProsperous = new Prosperous();
	public static InfoRareFood mRareFood = new InfoRareFood();
	public static Werehouse mWerehouse = new Werehouse();
	public static TakeOut mTakeOut = new TakeOut();
	public static Shop mShopInfo = new Shop();
	public static Shop DataShop = new Shop();
	public static InfoRank mRankInfo = new InfoRank();
	public static InfoStapleKlList mShopStapleKlList = new InfoStapleKlList();
	public static InfoLevel mLevelList = new InfoLevel();
	public static InfoJewelDraw mInfoJewelDraw = new InfoJewelDraw();
	public static FriendTributeRank mFriendTributeRank = new FriendTributeRank();
	public static InfoInviteCode mMyInviteCode = new InfoInviteCode();
	public static InfoFriTributeLog mInfoFriTributeLog = new InfoFriTributeLog();
	public static FriendTributeLog mFriendTributeLog = new FriendTributeLog();
	public static FriendMyInvite mFriendSearch = new FriendMyInvite();
	public static FriendMyInvite mFriendMyInvite1 = new FriendMyInvite();
	public static FriendMyInvite mFriendMyInvite2 = new FriendMyInvite();
	public static FriendMyInvite mFriendMyInvite3 = new FriendMyInvite();
	public static InfoChannelDetail mInfoChannelDetail = new InfoChannelDetail();
	public static ExlporeNum mExlporeNum = new ExlporeNum();
	public static EMS mEMS = new EMS();
	public static Millionaire mMillionaire = new Millionaire();
	public static LuckWheel DataLuckWheel = new LuckWheel() { data = new LuckWheelData() };
	/// <summary>
	/// The staple row tapped last, so a tap on another row can clear it.
	/// </summary>
	public static VmItemStaple mOldItemStaple;

	/// <summary>
	/// Staple seller lists by type and level joined as text (see GetInfoShopStapleList).
	/// </summary>
	public static Dictionary<string, InfoShopStapleList> DicInfoShopStapleList = new Dictionary<string, InfoShopStapleList>();
	public static string CurStapleKey = "";
	public static string StapleStrType = "";
	public static int StapleStrLevel;

	public InfoHomeIndex HomeIndex = new InfoHomeIndex();
	public List<DataBooth> ListBooth = new List<DataBooth>();
	public SnackDraw MySnackDraw = new SnackDraw();
	public SnackDrawResult MySnackDrawResult;
	public LuckWheelData MyLuckWheelData = new LuckWheelData();
	public InfoStapleDraw mInfoDrawStaple = new InfoStapleDraw();
	public InfoSignIn mInfoSignin = new InfoSignIn();
	public InfoSelectBackground mInfoSelectBackground = new InfoSelectBackground();
	public ProsperousRule mProsperousRule = new ProsperousRule();
	public InfoNoticeList mInfoNoticeList = new InfoNoticeList();

	public Dictionary<int, OtherHelpListData> OtnerHelpDataDic = new Dictionary<int, OtherHelpListData>();
	public List<HelpListData> mHotHelpList = new List<HelpListData>();
	public string WebUrlHead = "";
	#endregion

	#region 探险
	public List<ItemExlpore> mListItemCard = new List<ItemExlpore>();
	public int mExlporeLvCur = 1;
	public float mExlporeCoin;
	public float mExlporeDiamond;
	public float mExlporeProsperity;

	/// <summary>
	/// The number of explore levels, from the home data.
	/// </summary>
	public int mExlporeLvMax
	{
		get { return HomeIndex.data.explore_data.max_num; }
	}
	#endregion

	#region 货币
	private double mFriCoin;
	private double mTodayCoin;

	/// <summary>
	/// Friendship coins held, and those gained today: each change shows on the visit page.
	/// </summary>
	public double FriCoin
	{
		get { return mFriCoin; }
		set
		{
			mFriCoin = value;
			VmCenter.GetVm<VmFriendship2>().TxtAllPointAdd.Value = value.ToString("f3");
		}
	}

	public double TodayCoin
	{
		get { return mTodayCoin; }
		set
		{
			mTodayCoin = value;
			VmCenter.GetVm<VmFriendship2>().TxtTodayPointAdd.Value = value.ToString("f3");
		}
	}

	public int TooCoin;
	/// <summary>
	/// Unix time at which the double income ends.
	/// </summary>
	public long TimeDouble;
	public int HomeWheelIsRoll;
	public bool IsPlayGetCoin;

	private long mFJewel = -1;

	/// <summary>
	/// Diamonds held: the home data's count until a reply sets it.
	/// </summary>
	public long FJewel
	{
		get
		{
			if (mFJewel >= 0) return mFJewel;
			return null == HomeIndex.data ? 0 : HomeIndex.data.possession.diamond;
		}
		set
		{
			mFJewel = value;
			UpdateMainValues();
		}
	}

	/// <summary>
	/// Adds a signed amount of coins (a cost is passed as a negative) and saves.
	/// </summary>
	public void AddCoin(long num)
	{
		mUserData.Coin += num;
		SaveData();
		UpdateMainValues();
	}

	public void AddProsperity(long num)
	{
		mUserData.Prosperity += num;
		SaveData();
		UpdateMainValues();
	}

	/// <summary>
	/// Coins for one point of prosperity, from the prosperity band the player is in.
	/// </summary>
	public long CostAddProsperity
	{
		get
		{
			ItemProsperity item = GetCurProsperity();
			return null == item ? 0 : item.coin;
		}
	}

	/// <summary>
	/// Coins a reward of num is worth now: num times the coin coefficient of the current band.
	/// </summary>
	public float GetCoinRate(float num)
	{
		ItemProsperity item = GetCurProsperity();
		return null == item ? num : num * item.coin_coefficient;
	}

	public string CoinRate(float num)
	{
		return Coin2Str((long)GetCoinRate(num));
	}

	/// <summary>
	/// Short text of a large number: 12345 gives "1.23万", 123456789 gives "1.23亿".
	/// </summary>
	public string Coin2Str(long num)
	{
		if (num < 10000)
		{
			return num.ToString();
		}

		if (num < 100000000)
		{
			return (num / 10000d).ToString("0.##") + "万";
		}

		return (num / 100000000d).ToString("0.##") + "亿";
	}

	/// <summary>
	/// The band of the home data's prosperity list that holds the player's prosperity; past the
	/// last band, the last one.
	/// </summary>
	private ItemProsperity GetCurProsperity()
	{
		if (null == HomeIndex.data || null == HomeIndex.data.prosperity || 0 == HomeIndex.data.prosperity.Count)
		{
			return null;
		}

		foreach (ItemProsperity item in HomeIndex.data.prosperity)
		{
			if (mUserData.Prosperity >= item.min_value && mUserData.Prosperity <= item.max_value)
			{
				return item;
			}
		}

		return HomeIndex.data.prosperity[HomeIndex.data.prosperity.Count - 1];
	}

	/// <summary>
	/// Writes the coin, diamond, prosperity and double-time values into the main screen.
	/// </summary>
	public void UpdateMainValues()
	{
		VmNewGameMain vm = VmCenter.GetVm<VmNewGameMain>();
		vm.TxtCoin.Value = Coin2Str(mUserData.Coin);
		vm.TxtJewel.Value = FJewel.ToString();
		vm.TxtSpeed.Value = mUserData.Prosperity.ToString();
		vm.TxtProsperity.Value = mUserData.Prosperity.ToString();
		vm.TxtUpProsperity.Value = Coin2Str(CostAddProsperity);
		vm.PrgProsperity.Value = mUserData.Prosperity % 100 / 100f;
		vm.TxtDoubleTime.Value = TimeDouble > CLMath.GetUnixTime() ? CLMath.GetSpanTimeByEnd(TimeDouble) : "";
	}
	#endregion

	#region 体力
	public ItemUserPower DataItemUserPower
	{
		get { return HomeIndex.data.userpower; }
	}

	/// <summary>
	/// Spends power for sec seconds of speed-up (reduce_power_need_sec seconds cost one point).
	/// </summary>
	public void AddUserPower(float sec)
	{
		DataItemUserPower.Sub(sec);
	}
	#endregion

	#region 设备与广告
	public int is_spite;
	public bool is_device_spite;
	public bool check_device_alia;
	public bool is_novice;
	public bool InitTongDun;
	public string TDFKBLACKBOX;
	public string mOaid;
	public string mDeviceID;
	public string MoneyTaskToken;

	/// <summary>
	/// Applies the anti-cheat and ad-control flags of a reward reply: a flagged device is told so
	/// (and AdsMgr then gives no more rewarded ads, as for a flagged account), a device check runs
	/// the TongDun report, and the ad play settings choose the ad platform of the next ads.
	/// </summary>
	public void CheckForAds(DataRewardVerify data)
	{
		if (null == data) return;
		is_spite = data.is_spite;
		is_device_spite = data.is_device_spite;
		check_device_alia = data.check_device_alia;
		if (data.is_device_spite)
		{
			Singleton<UiCenter>.Instance.ShowToast(HomeIndex.data.user_data.device_spite_msg);
		}

		if (data.check_device_td)
		{
			Singleton<UiCenter>.Instance.ReqTDFKInfo();
		}

		if (null != data.ads_play)
		{
			Singleton<AdsMgr>.Instance.SetAdsPlay(data.ads_play);
		}
	}
	#endregion

	public static void SetUserId(int id)
	{
		MonoSingleton<ModelUser>.Instance.UserId = id.ToString();
	}

	/// <summary>
	/// Picks the street role that comes out next, by the roles' chance (evenly when no role has
	/// one).
	/// </summary>
	public void SetNPC(ItemNPC npc)
	{
		int sum = 0;
		foreach (ItemStreetRole role in npc.role_list)
		{
			sum += role.chance;
		}

		if (sum <= 0)
		{
			NPC = CLMath.RollOneByArr(npc.role_list);
			return;
		}

		int roll = UnityEngine.Random.Range(0, sum);
		foreach (ItemStreetRole role in npc.role_list)
		{
			roll -= role.chance;
			if (roll < 0)
			{
				NPC = role;
				return;
			}
		}
	}

	public static InfoShopStapleList GetInfoShopStapleList(string type, int level)
	{
		InfoShopStapleList info;
		DicInfoShopStapleList.TryGetValue(type + level, out info);
		return info;
	}

	/// <summary>
	/// Shows the result of a single staple draw on the draw wheel.
	/// </summary>
	public void DrawStapleAShowResult(SnackDrawResult result)
	{
		MySnackDrawResult = result;
	}

	public static void SaveData()
	{
		CL.DataBase.Save(mUserData);
	}

	public void SaveUser()
	{
		SaveData();
	}

	/// <summary>
	/// Local values are written as text and read back as a number (0 when unset).
	/// </summary>
	public int GetLocalVal(string key)
	{
		int val;
		int.TryParse(PlayerPrefs.GetString(key), out val);
		return val;
	}

	public void SetLocalVal(string key, string val)
	{
		PlayerPrefs.SetString(key, val);
	}
}

/// <summary>
/// The player's progress kept on this device (saved with DataMng.SaveData).
/// </summary>
[Serializable]
public class UserData
{
	/// <summary>
	/// Tutorial step: 1 for a new player, int.MaxValue once the tutorial is done.
	/// </summary>
	public int StepCurNovice = 1;
	public int StepMaxNovice = int.MaxValue;
	public long Coin;
	public long Prosperity;
	/// <summary>
	/// Coin rewards by ad left today, and when the next one may be taken.
	/// </summary>
	public int NumGetCoin;
	public long TimeStartGetCoin;
	public long TimeFrequencyAddSpeed;
	public int CountCurAdsAddSpeed;
	public int CountAi;
	public int StepDrawFood;
	public int TimeProsperous;
	public string CurProsperousTitle = "";
	/// <summary>
	/// Visits left per street role, and the diamonds gained from a role that are not yet reported
	/// (indexed by role).
	/// </summary>
	public int[] NumNpc = new int[5];
	public int[] NumAdd = new int[5];

	public bool IsNewGuide
	{
		get { return StepCurNovice < StepMaxNovice; }
	}

	/// <summary>
	/// Reports the diamonds gained from roles since the last report; a report that went through
	/// clears them.
	/// </summary>
	public async Task<T> ReportJewel<T>() where T : InfoBase, new()
	{
		string args = string.Format("diamond={0}", NumAdd[2] + NumAdd[4]);
		T info = await WebUtil.PostSlience<T>(WebUtil.ReportJewel, ExternMethod.GetJsonArgs(args));
		if (info.success)
		{
			NumAdd[2] = 0;
			NumAdd[4] = 0;
			DataMng.SaveData();
		}

		return info;
	}

	public async void ReportJewel()
	{
		await ReportJewel<InfoTiny>();
	}
}

/// <summary>
/// Which asset bundle version is installed (-1: none may be downloaded).
/// </summary>
[Serializable]
public class ResConfig
{
	public int VersionAbAndroid;
}
