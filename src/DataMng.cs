/*
 * Declares the serializable data classes behind the game's JSON data: most are Info types deriving
 * from InfoBase that each hold one data object, plus the ParamTiny parameter bag that ToJson
 * writes out with JsonUtility. A few classes add logic over their loaded data. InfoHomeIndex
 * counts rented booths, looks up street NPC roles and rolls their rewards. ItemUserPower drains
 * power and adds each drain to a running total on the MyTimer singleton, ItemDairy builds a power
 * label, InfoBucket updates buckets in place, and the friend list types insert fetched pages.
 * GetEmptyRectption reads the home index held by DataMng's singleton, not its own data, so that
 * index must already be loaded.
 */
using System;
using System.Collections.Generic;
using QFramework;
using UnityEngine;
using static CLTools;

/// <summary>
/// Base for DataTiny and DataUsers, so both carry the same is_spite value, the device flags and an
/// ads_play block.
/// </summary>
[Serializable]
public class DataRewardVerify
{
    public int is_spite = 0;
    public bool is_device_spite = false;
    public bool check_device_alia = false;
    public bool check_device_td = false;
    public ItemAdsPlay ads_play;
}

[Serializable]
public class InfoCheckVersion : InfoBase{
    public DataCheckVersion data;
}

/// <summary>
/// Every field is a string, force and is_update_apk included, so callers receive text and must
/// compare or parse it themselves.
/// </summary>
[Serializable]
public class DataCheckVersion{
    public string version;
    public string version_name;
    public string is_update_apk;
    public string app_readme;
    public string app_size;
    public string app_name;
    public string app_ios_download;
    public string app_type;
    public string force;
}

[Serializable]
public class InfoTiny : InfoBase{
    public DataTiny data;
}
/// <summary>
/// Adds its own is_visit_spite, starting at 0, on top of the fields inherited from
/// DataRewardVerify.
/// </summary>
[Serializable] 
public class DataTiny : DataRewardVerify
{
    public string token;
    public long update_milk;
    public long current_coin;
    public long task_update_time;
    public int customer;
    public long double_start_time;
    public long double_end_time;
    public int num;
    public bool is_text;
    public long diamond;
    public float user_money;
    public int is_visit_spite = 0;
}

/// <summary>
/// One parameter bag covers many different requests: each caller fills only the fields it needs,
/// and the rest keep their defaults of 0 or null.
/// </summary>
[Serializable]
public class ParamTiny : ParamReception
{
    public string ads_id;
    public string ads_type;
    public int id;
    public float consume;
    public int role_id;
    public int task_id;
    public int watch_ads;
    public string token;
    public string tdtoken;
    public int good_id;
    public int level;
    public int is_withdraw;
    public int order_id;
    public string reception;
    public string real_name;
    public string idcard_no;
    public int up_num;
    public int page;
    public int pagesize;
    public long prosperity;
    public int booth_id;
    public string other_booth;
    public long coin;
    public string invite_id;
    public string friend_id;
    public string give_coin;
    public string give_diamond;
    public int staple_id;
    
    /// <summary>
    /// JsonUtility writes every public serializable field, so fields a request never set still
    /// appear in the output with their default values.
    /// </summary>
    public string ToJson(){
        return JsonUtility.ToJson(this);
    }
}

[Serializable]
public class InfoWechatRegister : InfoBase
{
    public DataWechatRegister data;
}
[Serializable]
public class DataWechatRegister
{
    public ItemUserInfo userinfo;
}
[Serializable]
public class ItemUserInfo
{
    public int user_id;
    public string user_token = "aaa";
    public List<DataBooth> boothList = new List<DataBooth>();
    public int IndexTipsLuckDraw=100;

    /// <summary>
    /// Field initializers run before this body, so the "aaa" token is always replaced and a new
    /// instance starts with an empty user_token; IndexTipsLuckDraw is 100 either way.
    /// </summary>
    public ItemUserInfo()
    {
        user_token = "";
        IndexTipsLuckDraw = 100;
    }
}

/// <summary>
/// coin and offline_speed are ulong and diamond is uint, so these balances cannot hold negative
/// values.
/// </summary>
[Serializable]
public class DataPossession{
    public ulong coin;
    public uint diamond;
    public ulong offline_speed;
    public int user_level;
    public string head_img;
    public bool is_seller;
    public long rand_num;
}
/// <summary>
/// prosperity is signed while update_prosperity and up_fee are unsigned, so only the first can go
/// below zero.
/// </summary>
[Serializable]
public class DataStreet{
    public long user_id; 
    public long prosperity;
    public ulong update_prosperity;
    public ulong up_fee;
    public long double_start_time;
    public long double_end_time;
    public long need_prosperity;
}
[Serializable]
public class InfoStreetRole : InfoBase{
    public ItemStreetRole data;

}
/// <summary>
/// One street NPC entry. getNPC and GetNpcReward match on role, not id. waiting_sec starts at 15
/// and reward_num at 1.
/// </summary>
[Serializable]
public class ItemStreetRole
{
    public int id;
    public int role;
    public int reduce_num;
    public long cooling_sec;
    public float waiting_sec = 15;
    public int chance;
    public float reward_num = 1;
    public string reward_type;
    /// <summary>
    /// The list GetNpcReward draws from; each entry's num must hold a "min-max" range.
    /// </summary>
    public List<ItemPrizeArr> prize_arr;
    public int max_num;
}
/// <summary>
/// num is text such as "5-10", split on '-' by GetNpcReward into a lower and an upper bound.
/// </summary>
[Serializable]
public class ItemPrizeArr
{ 
    public string reward_type;
    public string num; 
}

[Serializable]
public class DataGift
{
    public long open_time;
    public uint gift_number;
    public long cool_time; 
}
/// <summary>
/// Wraps the home page data and adds helpers that read its booth list and its NPC role list.
/// </summary>
[Serializable]
public class InfoHomeIndex : InfoBase{
    public DataHomeIndex data;
    /// <summary>
    /// Builds "id:0" pairs joined by '|' for the first six booths, with every count fixed at 0;
    /// booth ids 3, 5, 7, 8, 9 and 12 give "3:0|5:0|7:0|8:0|9:0|12:0".
    /// </summary>
    public string GetEmptyRectption()
    {
        string r = "";
        for (int i = 0; i < 6; i++)
        {
            // Reads the booth list through DataMng.Instance.HomeIndex rather than this instance's
            // data, and that list must hold at least six entries or the index throws.
            int id = DataMng.Instance.HomeIndex.data.booth[i].id;
            int num = 0;
            r += $"{id}:{num}|";
        }

        // Drops the trailing '|' left by the last pass of the loop.
        return r.Remove(r.Length-1);
    }

    /// <summary>
    /// Counts booths whose status is true; six booths with four of them true return 4, and an empty
    /// list returns 0.
    /// </summary>
    public int GetNumRent()
    {
        int r = 0;
        for (int i = 0; i < data.booth.Count; i++)
        {
            if (data.booth[i].status)
            {
                r++;
            }
        }

        return r;
    }
    /// <summary>
    /// Returns the first role_list entry whose role matches, or null when none does.
    /// </summary>
    public ItemStreetRole getNPC(int role)
    {
        foreach (var item in data.npc_npc.role_list)
        {
            if (item.role == role)
            {
                return item;
            }
        }
        return null; 
    }

    /// <summary>
    /// Finds the first role_list entry with this role, takes the prize entry returned by
    /// CLMath.RollOneByArr for its prize_arr, and turns that prize's range into a random amount.
    /// Returns null when no role matches.
    /// </summary>
    public EMSType GetNpcReward(int role)
    {
        foreach (var item in data.npc_npc.role_list)
        {
            if (item.role == role)
            {
                var prize= CLMath.RollOneByArr(item.prize_arr);
                EMSType r = new EMSType();
                r.type = prize.reward_type;
                // The num text must contain a '-' or num[1] throws; "5-10" splits into "5" and
                // "10".
                string[] num = prize.num.Split('-');
                float minNum;
                // A failed parse leaves the bound at 0, so "x-10" draws between 0 and 10.
                float.TryParse(num[0],out minNum);
                float maxNum;
                float.TryParse(num[1], out maxNum);
                // Unity's float Random.Range returns a value from minNum to maxNum, both ends
                // included.
                r.num = UnityEngine.Random.Range(minNum, maxNum);
                // Only coin keeps its fraction; any other type is rounded down, so a draw of 7.63
                // becomes 7.
                if (r.type != "coin")
                {
                    r.num  = Mathf.Floor(r.num);
                }
                return r;
            }
        }

        return null;
    }
}

[Serializable]
public class ProsperousRule : InfoBase
{
    public string data;
}

/// <summary>
/// Aggregates every block of the home page. The same type is also the data of InfoGetLuckDraw,
/// whose lottery counts arrive in the lottery field.
/// </summary>
[Serializable]
public class DataHomeIndex
{
    public List<DataBooth> booth;
    public DataPossession possession;
    public DataStreet street;
    public DataGift gift;
    public DataLeafletIndex leaflet;
    public ItemUserPower userpower;
    public int too_coin;
    public ItemNPC npc_npc;
    public DataOther other_data;
    public CoinData coin_data;
    public DataUsers user_data;
    public List<ItemProsperity> prosperity;
    public ItemAdsPlay ads_play;
    public DoubleData double_data;
    public DataLottery lottery;
    public DataExplore explore_data;
    public int is_show_visit=0;//是否显示商铺访问
}

/// <summary>
/// Cards are nested through ListCfgCard because Unity's serializer does not handle a list of lists
/// directly.
/// </summary>
[Serializable]
public class DataExplore
{
    public int max_num;
    public List<ListCfgCard> list=new List<ListCfgCard>();
}

[Serializable]
public class ListCfgCard
{
    public List<CfgCard> list=new List<CfgCard>();
}

[Serializable]
public class CfgCard
{
    public bool sel;
    public string type;
    public float number;
    public int lv;
}

[Serializable]
public class DataLottery
{
    public int show_space_time;
    public long one_stage_space_time;
    public long two_stage_space_time;
    public int videos_number;
    public int lottery_number;
    public int watch_videos_lottery_number;
}

[Serializable]
public class DoubleData
{
    public int double_income_set;
    public long double_income_sec;
    public int double_task_num;
}



[Serializable]
public class ItemNPC
{
    public List<ItemStreetRole> role_list;
    public int cooling_sec_min;
    public int cooling_sec_max;
}
[Serializable]
public class ItemProsperity
{
    public string prosperity_range;
    public long coin;
    public long add_speed;
    public long min_value;
    public long max_value;
    public long coin_coefficient;
}
[Serializable]
public class DataOther
{
    public int coin_task_num;
    public long coin_space_time;
    public int is_turntable;
}

[Serializable]
public class CoinData
{
    public int coin_task_num;
    public long coin_space_time;
    public float add_coin;
}

/// <summary>
/// Carries the shared DataRewardVerify fields as well as its own. star_ratio starts at 1.
/// </summary>
[Serializable]
public class DataUsers: DataRewardVerify
{
    public bool is_limit_activity;
    public string activity_title;
    public int is_limit_gift;
    public int gift_space_time;
    public int star_ratio =1;
    public int watch_num_ads;
    public string device_spite_msg;
    public string activity_img;
    public float double_income_set;
    public long double_income_sec;
    public long synchro_time;
    public long show_staple;
    public bool is_user_signin;
    public bool is_show_signin;
}

/// <summary>
/// Power is stored as a float and clamped at 0 by Sub; max is not applied anywhere in this class.
/// </summary>
[Serializable]
public class ItemUserPower
{
    public float power;
    public long max;
    public float add_power_need_sec;
    public float reduce_power_need_sec;
    public int speed_watch_num;
    public int up_speend_num;
    public int up_speend_time;

    /// <summary>
    /// Removes PerSec divided by reduce_power_need_sec from power; PerSec 1 with
    /// reduce_power_need_sec 3600 drains about 0.00028 per call.
    /// </summary>
    public void Sub(float PerSec)
    {
        var drain = PerSec / reduce_power_need_sec;
        power -= drain;
        // The running total on MyTimer grows by the full drain even when power is clamped below.
        // With power at 0.0001 and a drain of 0.0003, power ends at 0 but the total still grows by
        // 0.0003.
        MonoSingleton<MyTimer>.Instance.UserPowerForSub += drain;
        if (power < 0)
        {
            power = 0;
        }
    }
}

/// <summary>
/// Shared by DataRewardVerify, DataHomeIndex and DataFriIndex. The three weights are plain ints and
/// nothing here scales them. rotation starts with two entries.
/// </summary>
[Serializable]
public class ItemAdsPlay
{
    public int func_ads;
    public int qq_ads_weight;
    public int csj_ads_weight;
    public int ks_ads_weight;
    public bool ads_is_enable_control=false;
    public int[] rotation ={0, 1};
}

/// <summary>
/// Current booth values sit beside next_ fields describing the following star level. GetNumRent
/// counts booths whose status is true, and GetEmptyRectption reads id.
/// </summary>
[Serializable]
public class DataBooth
{
    public int id;
    public int type;
    public int star_level;
    public int level;
    public long level_fee;
    public int reception;
    public int wait_num;
    public List<int> lisStarLv;
    public long cooking_seconds;
    public ulong selling_price;
    public bool status;
    public long rent;
    public long click_sub_seconds;
    public ulong SpeedOffline;
    public int LvAdd;
    public int rand;


    public int next_star_level;
    public ulong next_selling_price;
    public int next_reception;
    public long next_cooking_seconds;
}

[Serializable]
public class ItemGift
{
    public long open_time;
    public int gift_number;
    public long cool_time;
    public DateTime TimeEndCD;
    /// <summary>
    /// Sets the countdown end from the local clock at the moment of the call, so cool_time 300 puts
    /// TimeEndCD five minutes after SetVal runs.
    /// </summary>
    public void SetVal(ItemGift item)
    {
        gift_number = item.gift_number;
        cool_time = item.cool_time;
        TimeEndCD = DateTime.Now.AddSeconds(item.cool_time);
    }
}

/// <summary>
/// 牧场
/// </summary>
[Serializable]
public class ItemDairy
{
    public int id;
    public float power;
    public long update_milk;
    public int product_speed;
    public int power_consume_speed;//2h消化
    public long double_sec;
    public long start_time;
    public long end_time;
    
    public long TimeEndDouble;//客户端 计算

    /// <summary>
    /// 牧场产奶 时间(缩短时间)
    /// </summary>
    public long MilkProductSec;
    
    public long TimeSync;

    public void AddMilk()
    {
        var k = CLMath.GetUnixTime();
        var k1 = TimeSync;
    }
    public string PowerPercent
    {
        get
        {
            // Power only decides between the feeding label and a percent; the percent itself comes
            // from MilkProductSec and power_consume_speed, not from power.
            if (power <= 0)
            {
                return "喂养";
            }
            // Adds half of power_consume_speed before dividing so the percent rounds to nearest
            // instead of down; the half uses integer division. The cast to int then truncates.
            // MilkProductSec 3600 with power_consume_speed 7200 gives (360000+3600)/7200 = 50.5,
            // shown as "体力50%".
            var percent = (float)(MilkProductSec * 100 + (power_consume_speed / 2)) / (power_consume_speed);
            return $"体力{(int)percent}%";
        }
    }
}

#region 牛奶桶

[Serializable]
public class InfoBucket : InfoBase
{
    public DataBucket data;

    /// <summary>
    /// Compares bucket_id with every list entry and refreshes each match in place through Reset;
    /// the loop does not stop at the first match. When no id matches, the list is left unchanged
    /// and one is not added.
    /// </summary>
    public void UpdateOne(ItemBucket one)
    {
        foreach (var item in data.list)
        {
            if (one.bucket_id == item.bucket_id)
            {
                item.Reset(one);
            }
        }
    }
     
}

/// <summary>
/// Inherits from DataBase and pairs the bucket list with a milk total.
/// </summary>
[Serializable]
public class DataBucket : DataBase
{
    public List<ItemBucket> list;
    public long milk;
}

[Serializable]
public class ListBucket
{
    private List<ItemBucket> list;
}

[Serializable]
public class ItemBucket : ItemBase
{
    public int bucket_id;
    public int num;
    public int is_default;// 0 没有，1有
    public long cost;
    public int capacity;
    public float sell_price;
    /// <summary>
    ///  选中状态（美术：1，2，3）
    /// </summary>
    public int SelIndex;
    /// <summary>
    ///  牛奶桶路径
    /// </summary>
    public string path;
    public string pic;
    /// <summary>
    /// Copies the incoming values onto this object instead of replacing it, so anything already
    /// holding the reference, such as InfoBucket's list, sees the new values.
    /// </summary>
    public void Reset(ItemBucket item)
    {
        bucket_id = item.bucket_id;
        num = item.num;
        is_default = item.is_default;
        cost = item.cost;
        capacity = item.capacity;
        sell_price = item.sell_price;
        capacity = item.capacity;
        SelIndex = item.SelIndex;
        path = item.path;

    }
}
#endregion

#region 购买牛奶桶
/// <summary>
///  购买牛奶桶
/// </summary>
[Serializable]
public class InfoBucketBuy : InfoBase
{
    public DataBucketBuy data;
}
[Serializable]
public class DataBucketBuy
{
    public long my_coin;
    public long sub_milk;
    public ItemBucket bucket;
}
#endregion

#region 牛奶日志
[Serializable]
public class InfoLogCoin : InfoBase
{
    public DataLogCoin data;
}

[Serializable]
public class DataLogCoin
{
    public List<ItemLogCoin> list;
    public int allpage;
}

[Serializable]
public class ItemLogCoin : ItemBase
{
    public string power_value;
    public string before_money;
    public string change_money;
    public string after_money;
    public int change_type;
    public long create_time;
    public string remark;
}
#endregion

#region 我的资料
[Serializable]
public class InfoUser : InfoBase
{
    public Datauser data;
}
[Serializable]
public class Datauser
{
    public string user_id;
    public string invite_code;
    public int forage;
    public int current_coin;
    public string qq_account;
    public string wx_account ;
    public int is_visible ;
    public int grade ;
    public float user_money ;
    public string user_nickname ;
    public string head_img ;
    public int user_level ;
    public string lastid ;
    public float amount ;
    public int is_show_channel ;
    public bool is_show_wallet ;
    public bool is_bind_mobile ;
    public bool is_bind_lastid ;
    public InviteInfo invite_info;
    public TxtContent explain;
    public string mobile;
}
[Serializable]
public class InviteInfo
{
    public string user_nickname ;
    public string invite_code ;
    public string head_img ;
    public string qq_account ;
    public string wx_account ;
    public int is_visible ;
}
#endregion

#region 绑定prizeId

[Serializable]
public class InfoBindUser : InfoBase
{
    public DataBindUser data;
}
[Serializable]
public class DataBindUser
{
    public InviteInfo invite_info;
}
#endregion

#region 等级分成
[Serializable]
public class InfoLevel : InfoBase
{
    public DataLevelList data;
}
/// <summary>
/// Derives from InfoBase even though it is itself the data of InfoLevel, so the inner object also
/// carries InfoBase's fields.
/// </summary>
[Serializable]
public class DataLevelList : InfoBase
{
    public List<ItemLevel> list;
}

[Serializable]
public class ItemLevel : ItemBase
{
    public int level;
    public string reward_type;
    public int number;
    public int status ;
}

#endregion

#region 升级校对
[Serializable]
public class InfoUpLevel : InfoBase
{
    public DataUpLevel data;
}
[Serializable]
public class DataUpLevel
{
    public int user_id;
    public long diamond;
    public int coin;
    public int offline_speed;
    public int add_coin;
    public ObjStreet street;
}
[Serializable]

public class ObjStreet
{
    public int user_id;
    public int prosperity;
    public int up_fee;
}
#endregion

#region h5任务
[Serializable]
public class InfoH5Task : InfoBase
{
    public DataH5Task data;
}
[Serializable]
public class DataH5Task
{
    public string url;
}

#endregion

#region 签到信息
[Serializable]
public class InfoSignIn : InfoBase
{
    public DataSignIn data;
}
[Serializable]
public class DataSignIn
{
   public int days;//days
   public int need_count;//need_count
   public int ads_count;//	ads_count
   public string rule_str;
   public string desc_str;
   public List<ItemSignIn> list;
}
[Serializable]
public class ItemSignIn : ItemBase
{
    public int id;
    public int days;
    public string money;
    public int status ;
}
#endregion

#region 贡献
[Serializable]
public class InfoTributeIndex : InfoBase
{
    /// <summary>
    /// Created up front so that AddMsg and callers reading data do not find it null before any
    /// content has been assigned.
    /// </summary>
    public DataTributeIndex data=new DataTributeIndex();

    /// <summary>
    /// Inserts the new page before the current last entry, so that entry stays at the end; on an
    /// empty list the index is -1 and InsertRange throws.
    /// </summary>
    public void AddMsg(List<ItemTributeFiend> list)
    {
        data.list_friends.InsertRange(data.list_friends.Count-1,list);
    }
}
[Serializable]
public class DataTributeIndex
{
    public long my_coin ;
    public long current_capacity ;
    public int upgrade_level ;
    public long upgrade_capacity ;
    public long upgrade_cost ;
    public int total_page ;
    /// <summary>
    /// Starts at -1 until a level is set.
    /// </summary>
    public int user_level = -1;
    public List<ItemTributeFiend> list_friends = new List<ItemTributeFiend>();
}

[Serializable]
public class ItemTributeFiend:ItemBase
{
    public string head_img;
    public string user_nickname;
    public string milk;
    public long start_time;
    public long end_time;
    public int is_tribute;
    public bool ShowMore;
    public int type;
    public int invite_level;
}
#endregion

#region 我的朋友    我的朋友 -- win -- 4个级别：copy from myFriends
[Serializable]
public class InfoFriendList : InfoBase
{
    /// <summary>
    /// Created up front, as in InfoTributeIndex, so AddMsg has a list to insert into.
    /// </summary>
    public DataFriendList data=new DataFriendList();

    /// <summary>
    /// Uses the same insertion as InfoTributeIndex.AddMsg: the page goes before the last entry, and
    /// an empty list makes the call throw.
    /// </summary>
    public void AddMsg(List<ItemFriend> list)
    {
        data.list_friends.InsertRange(data.list_friends.Count-1,list);
    }
}
[Serializable]
public class DataFriendList
{
    public int total_page;
    public List<ItemFriend> list_friends = new List<ItemFriend>();
}

[Serializable]
public class ItemFriend : ItemBase
{
    public string head_img;
    public string user_nickname;
    public string amount;
    public string invite_code;
    public int is_authentication;
    public bool ShowMore;
    public int type;
}
#endregion

#region 家族访问

[Serializable]
public class InfoFriIndex : InfoBase
{
    public DataFriIndex data;
}
[Serializable]
public class DataFriIndex
{
    public List<ItemFriVisit> friend_list;
    public double today_fcoin;
    public double user_fcoin;
    public string visit_desc;
    /// <summary>
    /// 每日最大可得
    /// </summary>
    public int give_limit;
    /// <summary>
    /// 使用系数
    /// </summary>
    public int give_rate;
    /// <summary>
    /// 家族访问每天免费次数
    /// </summary>
    public int free_watch_num;
    /// <summary>
    /// 家族访问广告间隔
    /// </summary>
    public int watch_space;
    public GiveFCoinCfg give_fcoin_configure;
    public int is_visit_spite = 0;//过滤广告反作弊  1、开启反作弊，0、关闭反作弊
    public ItemAdsPlay ads_play;
    public string give_desc;
    public string friend_desc;
    public List<ItemUserBeer> user_beer_data;
    /// <summary>
    /// Starts at -1, which MustVisitMaster treats as no master; any other value must be a valid
    /// index into friend_list.
    /// </summary>
    public int IndexMaster = -1;
    public bool is_must_visit_master = true;
    /// <summary>
    /// Returns true only when the flag is set, IndexMaster is 0 or more, and that friend still has
    /// visits left. The first two checks run before the list is read, so an index of -1 never
    /// reaches friend_list.
    /// </summary>
    public bool MustVisitMaster()
    {
        //必须访问师傅的信息
        if (!is_must_visit_master)
        {
            return false;
        }
        //是否等于-1 没有师傅的
        if (IndexMaster < 0)
        {
            return false;
        }
        //是否还有访问次数
        if (friend_list[IndexMaster].visit_num>0)
        {
            return true;
        }
        return false;
    }
}
[Serializable]
public class GiveFCoinCfg
{
    public float free;
    public float high_ads;
    public float lower_ads;
}
[Serializable]
public class ItemFriVisit : ItemBase
{
    public string user_nickname;
    public string head_img;
    /// <summary>
    /// 被访问者id
    /// </summary>
    public string friend_id;
    public string invite_code;
    public string qq_account;
    /// <summary>
    /// wx
    /// </summary>
    public string wx_account;
    public string total_coin;
    public string sign_desc;
    public long create_time;
    public int lastid_num; 
    public string amount;
    public int is_visit;
    public int is_master;
    public int is_deleted;
    public int visit_num;
}
#endregion

#region 搜索用户
[Serializable]
public class InfoFriQuery : InfoBase
{
    public DataFriQuery data;
}
[Serializable]
public class DataFriQuery
{
    public FriQueryData friend_data;
}
[Serializable]
public class FriQueryData
{
    public string user_nickname;
    public string head_img;
    public string user_id;
}
#endregion

#region 添加访问
[Serializable]
public class InfoFriVisitAdd : InfoBase
{
    public DataVisitAdd data;
}
[Serializable]
public class DataVisitAdd
{
    public ItemFriVisit friend_data;
}
#endregion

#region 访问记录
[Serializable]
public class InfoFriVisitLog : InfoBase
{
    public DataFriVisitLog data;
}
[Serializable]
public class DataFriVisitLog
{
    public List<ItemFriVisitLog> list;
    public int allpage;
}
[Serializable]
public class ItemFriVisitLog : ItemBase
{
    public string user_nickname;
    public string head_img;
    public long create_time;
    public string change_fcoin;
    public string invite_code;
}
#endregion

#region 每日贡献流水
[Serializable]
public class InfoFriCoinLogDate : InfoBase
{
    public DataFriCoinLogDate data;
}
[Serializable]
public class DataFriCoinLogDate
{
    public List<ItemFriCoinLogDate> list;
    public int allpage;
}
[Serializable]
public class ItemFriCoinLogDate : ItemBase
{
    public string coin;
    public string days;
}
#endregion

#region 按家族成员
[Serializable]
public class InfoFriCoinLogFri : InfoBase
{
    public DataFriCoinLogFri data;
}
[Serializable]
public class DataFriCoinLogFri
{
    public List<ItemFriCoinLogFri> list;
    public int allpage;
}
[Serializable]
public class ItemFriCoinLogFri : ItemBase
{
    public string user_nickname;
    public string head_img;
    public string total_coin;
}
#endregion

#region 赠送明细
[Serializable]
public class InfoFriCoinGiveLog : InfoBase
{
    public DataFriCoinGiveLog data;
}
[Serializable]
public class DataFriCoinGiveLog
{
    public List<ItemFriCoinGiveLog> list;
    public int allpage;
}
[Serializable]
public class ItemFriCoinGiveLog : ItemBase
{
    public string user_nickname;
    public string head_img;
    public long create_time;
    public string change_fcoin;
    public string invite_code;
}
#endregion

#region 兑换明细
[Serializable]
public class InfoFriCoinExchangeLog : InfoBase
{
    public DataFriCoinExchangeLog data;
}
[Serializable]
public class DataFriCoinExchangeLog
{
    public List<ItemFriCoinExchangeLog> list;
    public int allpage;
}
[Serializable]
public class ItemFriCoinExchangeLog : ItemBase
{
    public string remark;
    public long create_time;
    public string change_fcoin;
}
#endregion

#region 查询访问金币
[Serializable]
public class InfoFriVisitFind : InfoBase
{
    public DataFriVisitFind data;
}
[Serializable]
public class DataFriVisitFind
{
    public string total_coin;
}
#endregion

#region 查询直接的徒弟 count

[Serializable]
public class InfoFriendsCount : InfoBase
{
    public DataFriendsCount data;
}
[Serializable]
public class DataFriendsCount
{
    public string invite_level_1;
    public string invite_level_2;
}

#endregion

#region 奖金

[Serializable]
public class InfoBonus : InfoBase
{
    public DataBonus data;
}
[Serializable]
public class DataBonus
{
    public Bonuse my_bonus;
    public float today_award;
    public DoBonus do_bonus;
    public int is_begin;
    public float get_award;
    public int is_bonus;
    public FixedBonus fixed_bonus;
    public float apply_bouns_condition;
    public float fixed_bonus_award;
}

[Serializable]
public class Bonuse
{
    public float add_money;
    public long sec;
    public int bonus_level;
    public float bonus_percent;
    public int bonus_level_next;
    public float bonus_percent_next;
    public int need_invite;
    public float progress_bar;
    public int total;
}

[Serializable]
public class DoBonus
{
    public int bonus_percent;
    public float bonus_award;
    public long bonus_start_time;
    public long bonus_end_time;
    public float bonus_total;
}
[Serializable]
public class FixedBonus
{
    public float today_receive;
    public float bonus_total;
}
#endregion
#region 获取分享链接
[Serializable]
public class InfoShareLink : InfoBase
{
    public DataShareLink data;
}

[Serializable]
public class DataShareLink
{
    public string share_link;
    public string share_path;
}
#endregion
#region 获取提现信息
[Serializable]
public class InfoGetMyMoney : InfoBase
{
    public DataGetMyMoney data;
}

[Serializable]
public class DataGetMyMoney
{
    public string withdraw_notice;
    public int withdraw_count;
    public string oauth_qr;
    public string oauth_url;
    /// <summary>
    /// Starts at 1, which keeps that value until another is assigned.
    /// </summary>
    public float diamonds_proportion=1f;
    public float user_money;
    public int authentication;
    public TxtContent explain;
    public int is_official_accept;
    /// <summary>
    /// Both account objects exist from the start, so their empty strings and editable flags can be
    /// read before any account data is set.
    /// </summary>
    public UserAliPayMes user_alipay_accout = new UserAliPayMes();
    public UserWXPayMes user_weixin_account = new UserWXPayMes();
    public List<ItemOption> withdraw_option;
    public bool is_show_alipay_cash;
}

[Serializable]
public class UserAliPayMes
{
    public string alipay_account = "";
    public string alipay_realname = "";
    /// <summary>
    /// Starts editable, with every text field empty.
    /// </summary>
    public bool is_edit = true;
    public string idcard_no = "";
}

[Serializable]
public class UserWXPayMes
{
    public string name = "";
    public bool is_edit = true;
    public string idcard_no = "";
}

[Serializable]
public class ItemOption: ItemBase
{
    public float money;
    public int is_audit;
    public int id;
    public int withdraw_num;
}


#endregion
#region 查询钱包明细
[Serializable]
public class InfoMoneyDetails : InfoBase
{
    public DataMoneyDetails data;
}

[Serializable]
public class DataMoneyDetails
{
    public List<ItemMoneyDetails> list;
    public int allpage;
    public string give_desc;
}

[Serializable]
public class ItemMoneyDetails : ItemBase
{
    public int aid;
    public int user_id;
    public float before_money;
    public string change_money;
    public float after_money;
    public int change_type;
    public long create_time;
    public long update_time;
    public string remark;
    public string order_no;
}


#endregion
#region 查询消息列表
[Serializable]
public class InfoNoticeList : InfoBase
{
    public DataNoticeList data;
}

[Serializable]
public class DataNoticeList
{
    public List<ItemNotice> list;
}

[Serializable]
public class ItemNotice : ItemBase
{
    public string id;
    public string title;
    public string content;
    public int type;
    public string status;
    public string create_time;
    public int is_read;
}
#endregion

#region 查询家族信息
[Serializable]
public class InfoInviteCode : InfoBase
{
    public ItemInviteCode data;
}

[Serializable]
public class ItemInviteCode
{
    public InviteInfo invite_info;
}
#endregion

#region 获取抽奖次数
[Serializable]
public class InfoGetLuckDraw: InfoBase
{
    public DataHomeIndex data;
}
#endregion

#region 增加抽奖次数
[Serializable]
public class AddNumResult: InfoBase
{
    public AddNumData data;
}
[Serializable]
public class AddNumData
{
    public int lottery_number;
    public int videos_number;
    public int cooling_sec;
}
#endregion

#region 阅读消息
/// <summary>
/// Unlike most response types here, it does not derive from InfoBase and holds only data. Its
/// notice id is an int, while ItemNotice stores id as a string.
/// </summary>
[Serializable]
public class ReadNotice
{
    public ReadNoticeData data;
}
[Serializable]
public class ReadNoticeData
{
    public int id;
    public string title;
    public string content;
    public int type;
    public int status;
    public string create_time;
    public int is_read;
}
#endregion

#region 选择背景墙
[Serializable]
public class InfoSelectBackground:InfoBase
{
    public DataBackground data;
}

[Serializable]
public class DataBackground
{
    public  List<DataBg> background;
    public string qr_path;
    public string head_img;
}

[Serializable]
public class DataBg: ItemBase
{
    public int id;
    public string thumb;
}
#endregion

#region 审核状态信息
[Serializable]
public class UserAduit : InfoBase
{
    public UserAduitData data;
}
[Serializable]
public class UserAduitData
{
    public float user_money;
    public float back_amount;
    public float back_fee;
}
#endregion

#region 获取联系方式
[Serializable]
public class SocialContact : InfoBase
{
    public SocialContactData data;
}

[Serializable]
public class SocialContactData
{
    public string qq_account;
    public string wx_account;
    public int is_visible;
}
#endregion



#region 帮助中心
/// <summary>
/// Here data is the list of entries itself rather than an object that wraps a list.
/// </summary>
[Serializable]
public class HelpCenter: InfoBase
{
    public List<HelpItem> data;
}

[Serializable]
public class HelpItem:ItemBase
{
    public string title;
    public string body;    
}

[Serializable]
public class InfoInitParams : InfoBase
{
    /// <summary>
    /// Created up front so that data is not null before any content has been assigned.
    /// </summary>
    public Params data = new Params();
}
#endregion
