using System.Collections.Generic;
using QFramework;
using UnityEngine;

/// <summary>
/// 网络返回的params参数
/// </summary>
[System.Serializable]
public class Params
{
    public string customer_service_wx;

    public string version;
    /// <summary>
    /// 版本哈希
    /// </summary>
    public string _version;

    public string and_update_text;
    public string is_update_apk;
    public string app_market_download;
    public string update_text;
    public int open_activity;
    public int event_kind; //0没有限时活动，1：有
    /// <summary>
    /// 是否允许玩家使用手机号登录
    /// </summary>
    public int is_mobile_login;
    /// <summary>
    /// 是否允许玩家苹果账号登录(IOS审核时false 其他随意)
    /// </summary>
    public bool is_apple_login;
    /// <summary>
    /// 是否允许玩家点击自定义输入框(IOS审核时false 其他随意)
    /// </summary>
    public bool is_open_mobile;
    /// <summary>
    /// 操作时间间隔
    /// </summary>
    public int operate_time;
    /// <summary>
    /// 广告配置
    /// </summary>
    public List<AdsItem> ads;
    public List<AdsItem> bottom_ads;

    /// <summary>
    /// 牧场产奶速度
    /// </summary>
    public int coin_speed;
    /// <summary>
    /// 每次牧场最大产奶时间
    /// </summary>
    public int receive_coin_by_seconds;

    /// <summary>
    /// 奶吧产金币速度
    /// </summary>
    public int product_speed;

    /// <summary>
    /// 街道贡献值产生速度
    /// </summary>
    public int tribute_speed;

    /// <summary>
    /// 耗电速度
    /// </summary>
    public int power_consume_speed;
    /// <summary>
    /// 最大电量
    /// </summary>
    public int max_power;
    /// <summary>
    /// 活性电量
    /// </summary>
    public int active_power;

    /// <summary>
    /// 喂养所需的电量
    /// </summary>
    public int feed_add_power;
    /// <summary>
    /// 电量转化多少草料（1电量=几个草料）
    /// </summary>
    public int forage_conversion;

    /// <summary>
    /// 经营速度双倍时间多少秒
    /// </summary>
    public int add_double_time;
    /// <summary>
    /// 经营速度翻倍需要的金币
    /// </summary>
    public int add_double_time_need_coin;
    /// <summary>
    /// 今日功勋
    /// </summary>
    public int today_award;
    /// <summary>
    /// 实名认证时间
    /// </summary>
    public int certified_second;
    /// <summary>
    /// 加速时需要看几次广告
    /// </summary>
    public int change_speed_condition;
    /// <summary>
    /// 加速限制多少次
    /// </summary>
    public int add_speed_num;
    /// <summary>
    /// 奶显示转换值
    /// </summary>
    public long milk_unit;
    /// <summary>
    /// 金币显示转换值
    /// </summary>
    public long coin_unit;
    /// <summary>
    /// 看广告冷却时间
    /// </summary>
    public float video_space;
    /// <summary>
    /// 进贡时间（秒）
    /// </summary>
    public long receive_tribute_sec;
    /// <summary>
    /// 客服图片
    /// </summary>
    public string service_img;
    /// <summary>
    /// 玩家ID
    /// </summary>
    public string user_id;
    /// <summary>
    /// token是否有效 0无效 1有效
    /// </summary>
    public int token_is_valid;

    /// <summary>
    /// 活动图片
    /// </summary>
    public string activity_img;
    /// <summary>
    /// 赠送给好友的冷却时间
    /// </summary>
    public long gift_cooling_time;
    /// <summary>
    /// oauth url
    /// </summary>
    public string oauth_url;
    /// <summary>
    /// 上街初始费用
    /// </summary>
    public ulong up_street_initial_fee;
    /// <summary>
    /// 第two次后上街花费的为比率
    /// </summary>
	public ulong up_street_common_ratio;
    /// <summary>
    /// 双倍收益时间
    /// </summary>
    public long double_income_sec;
    /// <summary>
    /// 出动一次的传单数
    /// </summary>
    public int add_leaflet;
    /// <summary>
    /// 每多少秒减少出动传单数
    /// </summary>
    public int add_leaflet_sec;
    /// <summary>
    /// 当前剩余传单数
    /// </summary>
    public int leaflet_stock;

    /// <summary>
    /// 设置广告的间隔时间
    /// </summary>
    public float screen_video_space = 5;
    /// <summary>
    /// 电量加速倍率
    /// </summary>
    public float power_speed_multiple = 1;
    /// <summary>
    /// 86400 seconds is one day.
    /// </summary>
    public long update_wait_time = 86400;
    
    /// <summary>
    /// 设置等级提示阈值
    /// </summary>
    public List<BoothLevelList> booth_level;

    /// <summary>
    /// Default used when the server leaves this field out. The same applies to the other
    /// initialised fields below.
    /// </summary>
    public int CdUpRecption = 500;

    public float add_time_num = 10;

    public float time_deta_noman = 100;

    public int start_customer_num = 50;

    public int ads_add_customer_num = 50;

    /// <summary>
    /// Default thresholds for the lucky draw tips. The server value replaces these when the field
    /// is present.
    /// </summary>
    public List<int> LisTipsLuckDraw = new List<int> { 100, 70, 50, 20 };

    public ulong RateAddMan = 2;
    public ulong RateAddSpeed = 3;

    public long SecAfterGo = 1;

    public float SecAfterClickMan = 6;

    public int ClickBingo = 5;

    /// <summary>
    /// Default weights. The first entry is lower than the rest, which are all 100.
    /// </summary>
    public int[] WeightShowMustClose = new int[] { 10, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100 };

    public long too_coin_multiple = 10;

    public float AdsOutTime = 5;

    public long list_refresh = 60;

    public int synchro_ads_num = 10;

    public string DyActivityUrl = "";
    public int is_up_tip = 300;


    /// <summary>会客聊天信息</summary>
    public string[] customertalk;
    /// <summary>摊位聊天间隔时间</summary>
    public string boothtalk_space;
    /// <summary>会客聊天间隔时间</summary>
    public string customertalk_space;
    private float minBoothTalk;
    private float maxBoothTalk;
    private float minCustomerTalk;
    private float maxCustomerTalk;

    /// <summary>
    /// Forage needed for one feed: the power needed times the forage per power point. For example,
    /// 10 power × 3 forage = 30. The product is computed as int and then widened to long.
    /// </summary>
    public long GetMiniFeedCost()
    {
        return feed_add_power * forage_conversion;
    }


    /// <summary>
    /// Parses the "min-max" strings into the talk-interval bounds. Both strings must be non-null
    /// and contain a '-', or Split or the [1] index throws. A bound that fails to parse is left as
    /// 0. Call this before GetTimeBoothTalk or GetTimeCustomerTalk, or both return 0.
    /// </summary>
    public void SetTalkTime()
    {
        // For example, "5-15" gives min 5 and max 15.
        float.TryParse(boothtalk_space.Split('-')[0], out minBoothTalk);
        float.TryParse(boothtalk_space.Split('-')[1], out maxBoothTalk);
        float.TryParse(customertalk_space.Split('-')[0], out minCustomerTalk);
        float.TryParse(customertalk_space.Split('-')[1], out maxCustomerTalk);
    }

    public float GetTimeBoothTalk()
    {
        // Returns a float between the parsed bounds, with both ends included. When min is greater
        // than max, Unity still returns a value between the two.
        return Random.Range(minBoothTalk, maxBoothTalk);
    }

    public float GetTimeCustomerTalk()
    {
        return Random.Range(minCustomerTalk, maxCustomerTalk);
    }

}
[System.Serializable]
public class ListCfgBoothLv
{
    /// <summary>
    /// 摊位类型
    /// </summary>
    public int booth_type;
    /// <summary>
    /// 单个摊位的各等级配置
    /// </summary>
    public List<ItemCfgBoothLv> level;
    /// <summary>
    /// 会客聊天信息
    /// </summary>
    public string[] talk_list;
}
[System.Serializable]
public class ItemCfgBoothLv
{
    /// <summary>
    /// 摊位等级 key关系
    /// </summary>
    public int level;
    /// <summary>
    /// 升级费用
    /// </summary>
    public ulong upgrade_cost_range;
    /// <summary>
    /// 出售费用
    /// </summary>
    public ulong selling_cost_range;
    /// <summary>
    /// 下架找回费用
    /// </summary>
    public ulong offline_cost_range;
}
[System.Serializable]
public class ItemCfgBoothStar
{
    /// <summary>
    /// 摊位等级
    /// </summary>
    public int level;
    /// <summary>
    /// 1 正常使用 2 永久下架（取消）3 永久下架（不使用）最多保存两个 取消时优先取消4星
    /// </summary>
    public int star;
    /// <summary>
    /// 每个摊位最多接待顾客数量
    /// </summary>
    public int add_reception;
    /// <summary>
    /// 每个摊位最多排队顾客数量
    /// </summary>
    public int add_wait;
    /// <summary>
    /// 操作加速 秒
    /// </summary>
    public long sub_cooking_seconds;
}

[System.Serializable]
public class TxtContent
{
    public string title;
    public string body;
}
[System.Serializable]
public class AdsItem : ItemBase
{
    /// <summary>
    /// 值
    /// </summary>
    public string val;
    /// <summary>
    /// 广告类型
    /// </summary>
    public string type;
    /// <summary>
    /// 在主页的位置 basetop 顶部 bottom底部
    /// </summary>
    public string pos;
    /// <summary>
    /// 广告开启所需总顾客数量
    /// </summary>
    public int customer_num;
}
[System.Serializable]
public class BoothLevelList
{
    /// <summary>
    /// 摊位类型
    /// </summary>
    public int booth_type;

    /// <summary>
    /// 摊位等级配置
    /// </summary>
    public List<LevelList> level;

    /// <summary>
    /// 摊位星级配置
    /// </summary>
    public List<StarList> booth_star;

    /// <summary>
    /// 会客聊天信息
    /// </summary>
    public string[] talk_list;
}
[System.Serializable]
public class LevelList
{
    /// <summary>
    /// 摊位等级
    /// </summary>
    public int level;
    /// <summary>
    /// 升级费用
    /// </summary>
    public long upgrade_cost_range;
}
[System.Serializable]
public class StarList
{
    /// <summary>
    /// 摊位等级
    /// </summary>
    public int level;
    /// <summary>
    /// 1 正常使用 2 永久下架（取消）3 永久下架（不使用）最多保存两个 取消时优先取消4星
    /// </summary>
    public int star;
    /// <summary>
    /// 每秒接待顾客数量
    /// </summary>
    public int add_reception;
    /// <summary>
    /// 操作加速 秒
    /// </summary>
    public long sub_cooking_seconds;
    /// <summary>
    /// 等待人数上限
    /// </summary>
    public int wait_num;
    /// <summary>
    /// 摊位收益
    /// </summary>
    public ulong coin_income_speed;
    /// <summary>
    /// 摊位类型
    /// </summary>
    public int type;
}

[System.Serializable]
public class ErrorReport : InfoBase //5.1代表不服报名返回值
{
    public ReportData data;
}
[System.Serializable]
public class ReportData
{
    public int user_id;
    public int is_spite;
}

[System.Serializable]
public class ClickReport : InfoBase //代表点击举报者返回值
{
    public ClickReportData data;
}
[System.Serializable]
public class ClickReportData
{
    public int user_id;
    public int is_spite;
}
[System.Serializable]
public class InfoRiskPass : InfoBase //攻略数据
{
    public DataRiskPass data;
}

[System.Serializable]
public class DataRiskPass
{
    public string prize;
    public int number;
    public List<ItemCard> list;
}
[System.Serializable]
public class LevelItem : ItemBase //关卡对象
{
    public string prize;
    public int number;
}

[System.Serializable]
public class InfoLevelPrize : InfoBase //领取关卡奖励
{
    /// <summary>
    /// Created up front so data is not null even if the reply leaves it out.
    /// </summary>
    public DataGetPrize data = new DataGetPrize();
}

[System.Serializable]
public class DataGetPrize
{
    public string prize;
    public int number;
    public List<DataGetPrize> other_prize;
}

#region 超级三倍喂养
[System.Serializable]
public class InfoSuperFeed : InfoBase //获取超级三倍初始化数据
{
    public DataSuperFeed data;
}

[System.Serializable]
public class DataSuperFeed
{
    public long sub_forage;
    public long cost_coin;
    public long add_milk;
    public int forage;
    public long milk;
    public long current_coin;
}
#endregion

#region 好友助力
[System.Serializable]
public class InfoBonusFriend : InfoBase //获取好友助力数据
{
    /// <summary>
    /// Created with an empty list so AddMsg can run before any reply has been received.
    /// </summary>
    public DataBonusFriend data = new DataBonusFriend();
    /// <summary>
    /// New items go in before the current last entry, so whatever sits last stays at the end. For
    /// example, with [a, b, tail], adding [x] gives [a, b, x, tail]. When the list is empty they
    /// are simply added.
    /// </summary>
    public void AddMsg(List<ItemBonusFriend> list)
    {
        if (data.list.Count > 0)
        {
            data.list.InsertRange(data.list.Count - 1, list);
        }
        else
            data.list.InsertRange(0, list);
    }
}

[System.Serializable]
public class DataBonusFriend
{
    public List<int> status_total;
    public List<int> page_total;
    public int active_power;
    public List<ItemBonusFriend> list = new List<ItemBonusFriend>();

    public void AddMsg(List<ItemBonusFriend> list)
    {
        this.list.InsertRange(System.Math.Max(this.list.Count - 2, 0), list);
    }
}

[System.Serializable]
public class ItemBonusFriend : ItemBase
{
    public string head_img;
    public string user_nickname;
    public long end_time;
    public int power_percent;
    public bool ShowBtnMore;
    /// <summary>
    /// 0：草料不足 1：去赠送 2：已赠送 3：一键赠送
    /// </summary>
    public int type;
}
#endregion

#region 福气盒子
[System.Serializable]
public class InfoLuckeyBox : InfoBase //福气盒子
{
    public DataLuckeyBox data;
}

[System.Serializable]
public class DataLuckeyBox
{
    public ItemLuckeyBox forage;
    public ItemLuckeyBox coin;
}
[System.Serializable]
public class ItemLuckeyBox
{
    public ValueLuckeyBox num;
    public string thumb;
}
[System.Serializable]
public class ValueLuckeyBox
{
    public long min;
    public long max;
}
#endregion

#region 贡献值进度
[System.Serializable]
public class MusicConfig
{
    public int bgm = 1;
    public int effect;
}
[System.Serializable]
public class InfoTributeProgress : InfoBase //获取贡献值进度数据
{
    public DataTributeProgress data;
}

[System.Serializable]
public class DataTributeProgress
{
    public long total;
    public int tribute_speed;
    public int max_capacity;
    public List<ItemributeProgress> progress;
    public long current_capacity;
    public long user_level;
    public long upgrade_level;
    public long upgrade_capacity;
    public long upgrade_cost;
}
[System.Serializable]
public class ItemributeProgress : ItemBase
{
    public long start_time;
    public long end_time;
}
#endregion



#region 幸运宝箱
[System.Serializable]
public class InfoLuckBox : InfoBase //幸运宝箱
{
    public DataLuckBox data;
}
[System.Serializable]
public class DataLuckBox
{
    public ItemResult result;
    public int gift_number;
    public long my_coin;
    public long finish_coin;
    public long receive_coin;
    public long coin_speed;
    public long forage;
    public long pass_coin;
    public ItemDairy dairy;
    public long cool_time;//http冷却时间
}

[System.Serializable]
public class ItemResult
{
    public int id;
    public int num;
    public string name;
    public string other;
    public string sign;
    public int probability;
    public string task_img;
    public string thumb;

}
#endregion

#region 牛牛商店
[System.Serializable]
public class InfoCowStore : InfoBase //牛牛商店栏
{
    public List<ItemCow> data;
}
[System.Serializable]
public class ItemCow : ItemBase
{
    public string cow_img;
    public string cow_name;
    public string cow_price;
    public string cow_speed;
}

#endregion

#region 土地商店
[System.Serializable]
public class InfoLandtore : InfoBase //土地商店
{
    public List<ItemLand> data;
}
[System.Serializable]
public class ItemLand : ItemBase
{
    public string land_img;
    public string land_name;
    public string land_price;
}
#endregion

#region 翻牌小游戏
[System.Serializable]
public class ItemCard : ItemBase
{
    /// <summary>
    /// 奖励ID
    /// </summary>
    public int prize_id;

    public string prize;

    public long number;

    /// <summary>
    /// 是否已经点击卡牌了
    /// </summary>
    public bool HasSel;
    /// <summary>
    /// 卡牌的状态 0 关闭  1 打开
    /// </summary> 
    public int state;
    /// <summary>
    /// 运动步数
    /// </summary>
    public int Step;
    /// <summary>
    /// 序号
    /// </summary>
    public int index;

    /// <summary>
    /// New cards start visible and touchable until the game logic changes them.
    /// </summary>
    public bool IsShow = true;
    /// <summary>
    /// 方向向量
    /// </summary>
    public Vector3 Vec3 = Vector3.zero;
    /// <summary>
    /// 记录最初的位置
    /// </summary>
    public Vector3 Vec3Pos = Vector3.zero;

    public bool CanTouch = true;

    public int is_open;
}
#endregion

#region 摆摊时间信息
[System.Serializable]
public class InfoStand : InfoBase //摆摊时间信息
{
    public List<ItemStand> data = new List<ItemStand>();
}

[System.Serializable]
public class DataStand
{
}
[System.Serializable]
public class ItemStand : ItemBase
{
    public int ID;

    public ulong Cost;

    public int Lv;

    public int NumWait;

    public int NumEat;

    public long TimeEat;


    public ulong Price;
}
#endregion

#region 首页商店
[System.Serializable]
public class Shop : InfoBase //首页商店
{
    public List<ModeItemShop> data;
}
[System.Serializable]
public class FriShop : InfoBase //首页商店好友馈赠
{
    public DataFriShop data;
}
[System.Serializable]
public class DataFriShop
{
    public List<ModeItemShop> list;
    public string need_desc;
}
[System.Serializable]
public class ModeItemShop : ItemBase
{
    public int id;
    public int goods_id;
    public string thumb;
    public string name;
    public long price;
    public string type;
    /// <summary>
    /// Defaults to 1 when the server does not send a compose count.
    /// </summary>
    public int compose_num = 1;
}
#endregion

#region 商店购买
[System.Serializable]
public class ShopBuy : InfoBase //商店购买结果
{
    public ShopBuyData data;
}
[System.Serializable]
public class ShopBuyData//商店购买结果
{
    public long current_diamond;
    public long add_coin;
}
#endregion

#region 主食卡包
[System.Serializable]
public class InfoStapleKlList : InfoBase //主食卡包列表页
{
    public DataStapleKlList data;
}

[System.Serializable]
public class DataStapleKlList:ItemBase //主食卡包列表页
{
    public List<ItemStapleKind> type_list;
    public List<ItemStapleLevel> level_list;
}

[System.Serializable]
public class ItemStapleKind:ItemBase
{
    public string type;
    public string title;
}
[System.Serializable]
public class ItemStapleLevel:ItemBase
{
    public int level;
}
#endregion
#region 卡牌商店列表
[System.Serializable]
public class InfoShopStapleList : InfoBase //卡牌商店列表
{
    public DataShopStaple data;
}

[System.Serializable]
public class DataShopStaple
{
    public List<ItemShopStaple> list;
    /// <summary>
    /// 批量购买可选数量
    /// </summary>
    public int[] batch_arr;
}

[System.Serializable]
public class ItemShopStaple : ItemBase //卡牌商店上架中的卡牌
{
    public string thumb;
    public int staple_level; // 	1
    public string staple_type; // 	item-mens
    public string staple_name; // 	冰淇淋甜筒
    public string order_sn;
    public float seller_price;
}
#endregion
#region 排行榜
[System.Serializable]
public class InfoRank : InfoBase //排行榜
{
    /// <summary>
    /// Created up front with an empty list, so it can be used before the first reply arrives.
    /// </summary>
    public DataRank data = new DataRank();
}
[System.Serializable]
public class DataRank
{
    public int type;
    public int allpage;
    public List<ItemRank> list = new List<ItemRank>();
}

[System.Serializable]
public class ItemRank : ItemBase
{
    /// <summary>
    /// 类型为排行榜 此为排名 从1开始 0 为未上榜
    /// </summary>
    public int index;
    /// <summary>
    /// 头像
    /// </summary>
    public string head_img;
    /// <summary>
    /// 昵称
    /// </summary>
    public string user_nickname;
    /// <summary>
    /// 金额
    /// </summary>
    public float amount;
    /// <summary>
    /// 繁荣度
    /// </summary>
    public long prosperity;
    /// <summary>
    /// 类型 type=2 prosperity:繁荣度 type=1 amount:金额
    /// </summary>
    public int type;
}
#endregion
#region 钻石赚取
[System.Serializable]
public class Diamond : InfoBase //钻石赚取
{
    public DiamondGetData data;
}
[System.Serializable]
public class DiamondGetData
{
    public List<ItemDiamond> list;
    public int is_every;
    public long current_diamond;
    public ItemAppData applet_data;
    public string[] group_game;

    /// <summary>
    /// Returns a new list with only the entries whose is_dlg is true, in their original order. The
    /// source list is not changed. A null list throws.
    /// </summary>
    public List<ItemDiamond> GetListDlg()
    {
        List<ItemDiamond> listReData = new List<ItemDiamond>();
        foreach (var item in list)
        {
            if (item.is_dlg == true)
            {
                listReData.Add(item);
            }
        }
        return listReData;
    }
    
    /// <summary>
    /// Returns the entries whose is_dlg is false, in order. Together with GetListDlg it splits list
    /// into two parts with no overlap.
    /// </summary>
    public List<ItemDiamond> GetListOut()
    {
        List<ItemDiamond> listReData = new List<ItemDiamond>();
        foreach (var item in list)
        {
            if (item.is_dlg == false)
            {
                listReData.Add(item);
            }
        }
        return listReData;
    }
}
[System.Serializable]
public class ItemAppData
{
    public string applet_id;
    public string applet_page;
}
[System.Serializable]
public class ItemDiamond : ItemBase
{
    /// <summary>
    /// 唯一标识
    /// </summary>
    public int id;
    /// <summary>
    /// 成立任务后的类型
    /// </summary>
    public string task_type;
    /// <summary>
    /// 成就任务 任务类型：1：繁荣度；2：体力达到；3：在线时长；4~9：次数；10：邀请好友；
    /// 11:上榜一次 12：完成首次订单 13：连续在线天数 15：通关一次街边小吃  16：成为集团会长  17：解锁好友玩法 
    /// </summary>
    public int complete_num;
    /// <summary>
    /// 广告类型
    /// </summary>
    public string ads_type;
    /// <summary>
    /// 图片
    /// </summary>
    public string thumb;
    /// <summary>
    /// 可获得原石数量
    /// </summary>
    public int reward;
    public string title;
    /// <summary>
    /// 已完成的数量
    /// </summary>
    public int finish_num;
    /// <summary>
    /// 0未完成 1未领取 2已领取 当is_receive = 1时调用领取接口
    /// </summary>
    public int is_receive;
    /// <summary>
    /// 总共可获得数量
    /// </summary>
    public int reward_total;
    public string ads_id;
    public string description;
    public bool is_dlg;
}
[System.Serializable]
public class DiamondWatch : InfoBase //钻石赚取 看广告
{
    public DiamondFlashWatch data;
}
[System.Serializable]
public class DiamondFlashWatch:DataRewardVerify
{
    public int finish_num;
    public long current_diamond;
}
#endregion

#region 摊位繁荣
[System.Serializable]
public class Prosperous : InfoBase //摊位繁荣
{
    public List<ItemProsperous> data;
}
[System.Serializable]
public class ItemProsperous : ItemBase
{
    /// <summary>
    /// 任务类型 1 看视频 2分享 3吸入金币
    /// </summary>
    public string task_type;
    /// <summary>
    /// id
    /// </summary>
    public int id;
    /// <summary>
    /// 完成任务需要看的视频
    /// </summary>
    public int task_num;
    /// <summary>
    /// 完成任务获得繁荣度
    /// </summary>
    public int reward;
    /// <summary>
    /// 操作间隔 单位秒
    /// </summary>
    public long space_time;
    /// <summary>
    /// 视频id 分享id
    /// </summary>
    public string ads_type;
    public string thumb;
    public int finish_num;
    public string title;

    public long CD_Cur;
    public string ads_id;//判断任务类型

    /// <summary>
    /// ads_id holds several ids separated by '#'. For example, "a#b" gives "b" for index 1. An
    /// index past the last part throws.
    /// </summary>
    public string GetAdsId(int index)
    {
        return ads_id.Split('#')[index];
    }
}
[System.Serializable]
public class ProsperousWatch : InfoBase //摊位繁荣 看广告
{
    public DataProsperousWatch data;
}
[System.Serializable]
public class DataProsperousWatch : DataRewardVerify
{
    public ProsperousWatchData data;
}
[System.Serializable]
public class ProsperousWatchData //摊位繁荣 看广告
{
    public ulong prosperity;
    public ulong up_fee;
    public long add_num;
    public long add_prosperity;
}
#endregion


#region 金币加繁荣
[System.Serializable]
public class CoinAddProsperous : InfoBase //金币加繁荣
{
    public CoinAddProsperousData data;
}
[System.Serializable]
public class CoinAddProsperousData : InfoBase //金币加繁荣
{
    public CoinAddProsperousStreet street;
    public ulong coin;
    public int too_coin;
    public ulong update_prosperity;
}
[System.Serializable]
public class CoinAddProsperousStreet : InfoBase //金币加繁荣
{
    public ulong prosperity;
    public ulong up_fee;
}
#endregion

#region 乳业出售

[System.Serializable]
public class Sell : InfoBase //乳业出售
{
    public DataSell data;
}
[System.Serializable]
public class DataSell
{
    /// <summary>
    /// 商品列表
    /// </summary>
    public List<ItemSell> list;
    /// <summary>
    /// 是否实名认证过 0未实名 1已实名
    /// </summary>
    public int authentication;
}
[System.Serializable]
public class ItemSell : ItemBase
{
    public int id;
    public string title;
    public float price;
    public int is_limit;
    public int is_timelimit;
    public long start_time;
    public long end_time;
    public int space_time;
    /// <summary>
    /// 是否已领取 0未领取 1已领取
    /// </summary>
    public int is_buy;
    /// <summary>
    /// 是否是新手礼包 0不是 1是
    /// </summary>
    public int is_novice;
    public List<ItemSellType> foods_list;
}
[System.Serializable]
public class ItemSellType : ItemBase
{
    /// <summary>
    /// 食品id
    /// </summary>
    public int id;
    /// <summary>
    /// 数量
    /// </summary>
    public int num;
    /// <summary>
    /// 图片
    /// </summary>
    public string thumb;
    /// <summary>
    /// 新手图片
    /// </summary>
    public string novice_thumb;
    /// <summary>
    /// 名字
    /// </summary>
    public string food_name;
    /// <summary>
    /// 拥有数量
    /// </summary>
    public int have_num;
    /// <summary>
    /// 是否已领取 0未领取 1已领取
    /// </summary>
    public int is_buy;
}
#endregion

#region 收益记录
[System.Serializable]
public class SellDetail : InfoBase //收益详情
{
    public SellLog data;
}
[System.Serializable]
public class SellLog
{
    public List<ItemSellLog> list;
    public int allpage;
}
[System.Serializable]
public class ItemSellLog : ItemBase
{
    /// <summary>
    /// 返现金额
    /// </summary>
    public float price;
    public string title;
    /// <summary>
    /// 参与时间
    /// </summary>
    public long create_time;
    /// <summary>
    /// 状态信息
    /// </summary>
    public string status_desc;
}
#endregion

#region 购买结果
[System.Serializable]
public class SellResult : InfoBase//购买结果
{
    public DataSellRes data;
}
[System.Serializable]
public class DataSellRes
{
    public string oauth_url;
    public string oauth_qr;
}
#endregion

#region 仓库
[System.Serializable]
public class Werehouse : InfoBase//仓库
{
    public DataWereHouse data;
}
[System.Serializable]
public class DataWereHouse
{
    public List<ItemWerehouse> list;
    public List<ItemWerehouse> rare_list;
    public bool is_notice;
    public string notice_desc;
}

[System.Serializable]
public class ItemWerehouse : ItemBase
{
    /// <summary>
    /// 货物id  当做类型
    /// </summary>
    public int foods_id;
    /// <summary>
    /// 图片
    /// </summary>
    public string thumb;
    /// <summary>
    /// 图片
    /// </summary>
    public string staple_thumb;
    /// <summary>
    /// 数量
    /// </summary>
    public int foods_num;
    /// <summary>
    /// 货物名字
    /// </summary>
    public string goods_name;
    /// <summary>
    /// 货物名字
    /// </summary>
    public string staple_name;

    public string description;

    /// <summary>
    /// 是否可制作
    /// </summary>
    public bool is_make = true;
}
#endregion

#region 主食卡包
[System.Serializable]
public class Staplehouse : InfoBase//主食卡包
{
    public DataStaple data;
}
[System.Serializable]
public class DataStaple
{
    public List<ItemStaple> list;
    /// <summary>
    /// 是否展示合成规则 0不显示 1显示
    /// </summary>
    public int is_show;
    /// <summary>
    /// 合成规则描述
    /// </summary>
    public string desc;
    public string did;
    /// <summary>
    /// 是否有高级主食残页 0无 1有
    /// </summary>
    public int user_spec_num;
    /// <summary>
    /// 高级主食残页
    /// </summary>
    public List<ItemStaple> user_fragment;
}
[System.Serializable]
public class ItemStaple : ItemBase
{
    /// <summary>
    /// -1 means no fragment data was filled in, since a real id or count is never negative.
    /// </summary>
    public long fragment_id = -1;
    public int fragment_num = -1;
    public string thumb;
    public int staple_id;
    public int level;
    public int staple_num;
    /// <summary>
    /// 是否存在卖家 0不存在 1存在
    /// </summary>
    public int seller_status;

    public string title;

    public int show_probability;

    public int need_num;

    public int loss_num;

    public string next_thumb;

    public List<int> price_select;

    public int seller_min_price;

    public string next_price_space;

    public bool isFragment;

    public string name;

    public int compose_num;

    public string rare_thumb;

    public string rare_name;

    public bool is_used_spec;

    public int used_num;
}
#endregion


#region 珍馐美食
[System.Serializable]
public class InfoRareFood : InfoBase
{
    public List<ItemRareFood> data;
}
[System.Serializable]
public class ItemRareFood : ItemBase
{
    /// <summary>
    /// 美食标题
    /// </summary>
    public string title;
    /// <summary>
    /// 图片
    /// </summary>
    public string thumb;
    /// <summary>
    /// 价格
    /// </summary>
    public string price;
    /// <summary>
    /// 美食id
    /// </summary>
    public int id;
    /// <summary>
    /// 是否上架 0否 1是
    /// </summary>
    public int is_seller;
    /// <summary>
    /// 所需卡牌
    /// </summary>
    public List<ItemStapleNeed> staple_array;
    /// <summary>
    /// 是否可制作 0否 1是
    /// </summary>
    public int is_make;
    /// <summary>
    /// 描述
    /// </summary>
    public string desc;
}
[System.Serializable]
public class ItemStapleNeed : ItemBase
{
    /// <summary>
    /// 卡牌ID
    /// </summary>
    public int staple_id;
    /// <summary>
    /// 图片
    /// </summary>
    public string thumb;
    /// <summary>
    /// 等级
    /// </summary>
    public int level;
    /// <summary>
    /// 主食类别
    /// </summary>
    public string staple_type;
    /// <summary>
    /// 是否存在 0不存在 1存在
    /// </summary>
    public bool is_exist;
}
#endregion

#region  幸运转盘
[System.Serializable]
public class LuckWheel : InfoBase//幸运转盘
{
    public LuckWheelData data;
}
[System.Serializable]
public class LuckWheelData : DataRewardVerify
{
    public List<ItemLuckWheel> list;
    /// <summary>
    /// Returns the position in list of the first entry with this id, or -1 if no entry has it. A
    /// null list throws.
    /// </summary>
    public int GetListIndexByID(int id)
    {
        for (int i=0;i<list.Count;i++)
        {
            if (id == list[i].id)
                return i;
        }
        return -1;
    }
    public int lottery_number;

    /// <summary>
    /// 每日免费次数
    /// </summary>
    public int everyday_lottery_number;
    public int videos_number;

    /// <summary>
    /// 看视频抽取
    /// </summary>
    public int watch_videos_lottery_number;
    /// <summary>
    /// 持续分享时间
    /// </summary>
    public long space_time;
}
[System.Serializable]
public class ItemLuckWheel : ItemBase
{
    /// <summary>
    /// 项目id
    /// </summary>
    public int id;
    /// <summary>
    /// 项目名称
    /// </summary>
    public string name;
    /// <summary>
    /// 项目数量
    /// </summary>
    public float num;
    /// <summary>
    /// 类型  1:草料  2:金币  3:牛奶  4:摊位券  5原石  6:体力  7:繁荣度  8:繁荣票据
    /// </summary>
    public string sign;
    public string thumb;
    /// <summary>
    /// 项目中奖率 单位：% 总额100
    /// </summary>
    public int probability;
}
[System.Serializable]
public class LuckWheelResult : InfoBase//幸运转盘
{
    public LuckWheelResultData data;
}
[System.Serializable]
public class LuckWheelResultData
{
    public long cooling_time;
    public ItemLuckWheelResult result;
    public LuckWheelResultDataStreet street;
    public long space_time;
    public long add_prosperity;
}
[System.Serializable]
public class LuckWheelResultDataStreet
{
    public ulong up_fee;
}
[System.Serializable]
public class ItemLuckWheelResult
{
    /// <summary>
    /// 类型  1:草料  2:金币  3:牛奶  4:摊位券  5原石  6:体力  7:繁荣度  8:繁荣票据
    /// </summary>
    public int id;
    /// <summary>
    /// 描述
    /// </summary>
    public string name;
    /// <summary>
    /// 标志 特别标识
    /// </summary>
    public string sign;
    /// <summary>
    /// 数量
    /// </summary>
    public float num;
    /// <summary>
    /// 权重
    /// </summary>
    public int probability;
    public string thumb;
    public string pic;
}
#endregion



#region 宝石转盘
[System.Serializable]
public class InfoJewelWheel : InfoBase //宝石转盘
{
    public DataJewelWheel data;
}
[System.Serializable]
public class DataJewelWheel
{
    /// <summary>
    /// 商品列表
    /// </summary>
    public List<ItemLuckWheel> list;
    /// <summary>
    /// 达成1的点数 
    /// </summary>
    public int integral = 124;
    /// <summary>
    /// 达成2的点数 
    /// </summary>
    public int middle_integral = 10;
    /// <summary>
    /// 达成2需求人数 默认3个人
    /// </summary>
    public int middle_invited = 3;
    /// <summary>
    /// 达成3的点数 
    /// </summary>
    public int end_intergral = 20;
    /// <summary>
    /// 达成3需求人数 默认6个人
    /// </summary>
    public int end_invited = 6;
    /// <summary>
    /// 玩家每抽取一名其他玩家，增加积分数量
    /// </summary>
    public int step = 50;


}
#endregion

#region 摊位雇佣

[System.Serializable]
public class InfoBoothHire : InfoBase //摊位雇佣
{
    public DataBoothHire data;
}
[System.Serializable]
public class DataBoothHire
{
    public DataBooth booth;
    public ulong coin;
}
#endregion


#region 摊位升级
[System.Serializable]
public class InfoBoothUpgrade : InfoBase //摊位升级
{
    public DataBoothUpgrade data;
    public ulong coin;
}

[System.Serializable]
public class DataBoothUpgrade
{
    public DataBooth booth;
    public ulong coin;
    public int too_coin;
}
#endregion

#region 传值专用
[System.Serializable]
public class ParamBoothUpgrade
{
    /// <summary>
    /// 摊位id 自己定义的摊位标识
    /// </summary>
    public string booth_id;
    /// <summary>
    /// 是否转移原摊位顾客 0不转移 1转移
    /// </summary>
    public string up;
    /// <summary>
    /// 摊位数量 只转移现有顾客的数量 格式 传顾客类型ID加冒号再接上传数量 比方1:1|2:3|3:4|4:5|5:6|6:0 全部都要传
    /// </summary>
    public string reception = "1:1|2:2|3:3|4:4|5:5|6:6";
}

[System.Serializable]
public class ParamBoothHire
{
    /// <summary>
    /// 摊位id 自己定义的摊位标识
    /// </summary>
    public string booth_id;
    /// <summary>
    /// 摊位数量 格式 传顾客类型ID加冒号再接上传数量 比方1:1|2:3|3:4|4:5|5:6|6:0 全部都要传
    /// </summary>
    public string reception = "1:1|2:2|3:3|4:4|5:5|6:6";
}
[System.Serializable]
public class ParamReception
{
    /// <summary>
    /// 摊位数量 格式 传顾客类型ID加冒号再接上传数量 比方1:1|2:3|3:4|4:5|5:6|6:0 全部都要传
    /// </summary>
    public string reception = "1:1|2:2|3:3|4:4|5:5|6:6";
}


#endregion




#region 摊位配置信息
[System.Serializable]
public class InfoCfgBooth
{
    /// <summary>
    /// 牛奶
    /// </summary>
    public List<ItemCfgBooth> Booth01 = new List<ItemCfgBooth>();
    /// <summary>
    /// 奶亦
    /// </summary>
    public List<ItemCfgBooth> Booth02 = new List<ItemCfgBooth>();
    /// <summary>
    /// 奶采
    /// </summary>
    public List<ItemCfgBooth> Booth03 = new List<ItemCfgBooth>();
    /// <summary>
    /// 奶黄
    /// </summary>
    public List<ItemCfgBooth> Booth04 = new List<ItemCfgBooth>();
    /// <summary>
    /// 奶茶
    /// </summary>
    public List<ItemCfgBooth> Booth05 = new List<ItemCfgBooth>();
    /// <summary>
    /// 奶陆
    /// </summary>
    public List<ItemCfgBooth> Booth06 = new List<ItemCfgBooth>();
}
[System.Serializable]
public class ItemCfgBooth
{
    /// <summary>
    /// 摊位等级
    /// </summary>
    public int Lv;
    /// <summary>
    /// 升级所需金币
    /// </summary>
    public ulong Cost;
    /// <summary>
    /// 接待顾客
    /// </summary>
    public int Reception;
    /// <summary>
    /// 等候顾客
    /// </summary>
    public int Wait;
    /// <summary>
    /// 操作加速值
    /// </summary>
    public long CD;
    /// <summary>
    /// 收益速度每秒
    /// </summary>
    public ulong Price;


    /// <summary>
    /// 当前摊位1-3星
    /// </summary>
    public int CurStar;
    /// <summary>
    /// 下一等级能升到几星
    /// </summary>
    public int LvNextStar;
    /// <summary>
    /// 需要几级才能升到下一颗星 主要是为了显示进度条而准备的
    /// </summary>
    public int StarNeedLv;
}
#endregion

#region 零食百宝
[System.Serializable]
public class SnackDraw : InfoBase
{
    public List<ItemSnackDraw> data;

    /// <summary>
    /// Spaces the wheel slices evenly from 0 degrees in list order and hides them all. Call this
    /// after data is filled and before laying out the wheel. A null data throws here.
    /// </summary>
    public void MustInit()
    {
        if (data.Count > 0)
        {
            for (int i = 0; i < data.Count; i++)
            {
                data[i].isShow = false;
                // The angle uses integer division before the multiply. With 7 slices, 360 / 7 =
                // 51, so the slices sit at 0, 51, 102 … 306, and the last gap is 54 instead of 51.
                // With 0 slices the Count check keeps this line from dividing by zero.
                data[i].Degree = 360 / data.Count * i;
            }
        }
    }
}


#region 拿全部次数幸运抽奖
[System.Serializable] //成功购买后的数据结果
public class InfoStapleDraw : InfoBase
{
    public DataStapleDraw data;
}

[System.Serializable]
public class DataStapleDraw
{
    public List<ItemSnackDraw> list;
    public bool is_spec_result;

    /// <summary>
    /// Same layout as SnackDraw.MustInit, applied to list. For example, 8 items get 0, 45, 90 …
    /// 315.
    /// </summary>
    public void MustInit()
    {
        if (list.Count > 0)
        {
            for (int i = 0; i < list.Count; i++)
            {
                list[i].isShow = false;
                list[i].Degree = 360 / list.Count * i;
            }
        }
    }
}
#endregion

[System.Serializable]
public class ItemSnackDraw : ItemBase
{
    public int staple_id;
    /// <summary>
    /// 物品ID
    /// </summary>
    public int goods_id;
    public string name;
    public string thumb;
    public bool isShow;
    public float Degree;
}

[System.Serializable]
public class SnackDrawResult : InfoBase //零食百宝（单例每日抽奖结果）
{
    public FoodData data;
}

[System.Serializable]
public class FoodData
{
    public FoodInfo food_info;
    public List<ItemProsperity> next_prosperity;
    public ItemRareFood show_rare_foods;
}

[System.Serializable]
public class FoodInfo
{
    /// <summary>
    /// 美食ID
    /// </summary>
    public int goods_id;
    public int staple_id;
    public string name;
    /// <summary>
    /// 图片访问地址
    /// </summary>
    public string thumb;

    /// <summary>
    /// 是否是纸卷
    /// </summary>
    public bool is_paper;

    /// <summary>
    /// 纸卷的钱
    /// </summary>
    public string paper_money;

    /// <summary>
    /// Defaults to one item when the reply has no count.
    /// </summary>
    public int num = 1;

}

[System.Serializable]
public class UpdateProsperity
{
    public ulong update_prosperity;
}

#endregion


#region 拿全部次数幸运抽奖
[System.Serializable] //成功购买后的数据结果
public class InfoDrawStaple : InfoBase
{
    public List<ItemSnackDraw> data;
    /// <summary>
    /// Same slice layout as SnackDraw.MustInit, applied to data.
    /// </summary>
    public void MustInit()
    {
        if (data.Count > 0)
        {
            for (int i = 0; i < data.Count; i++)
            {
                data[i].isShow = false;
                data[i].Degree = 360 / data.Count * i;
            }
        }
    }
}

[System.Serializable]
public class ItemDrawStaple:ItemSnackDraw
{
    public int staple_id;
    public string staple_type;
}
#endregion



#region 钻石变更明细
[System.Serializable]
public class DiamondDetail : InfoBase //钻石变更
{
    public DiamondData data;
    public int allpage;
}

[System.Serializable]
public class DiamondData
{
    public List<ItemDiamondDetail> list;
}

[System.Serializable]
public class ItemDiamondDetail : ItemBase
{
    /// <summary>
    /// 变更时间
    /// </summary>
    public long create_time;
    /// <summary>
    /// 变更描述
    /// </summary>
    public string remark;
    /// <summary>
    /// 变更原石+ -
    /// </summary>
    public float change_diamond;
}
#endregion

#region 神秘大富翁
[System.Serializable]
public class Millionaire : InfoBase
{
    public MillionaireData data;
}

[System.Serializable]
public class MillionaireData
{
    public MillionaireType award;
    public long cooling_sec;
}

[System.Serializable]
public class MillionaireType
{
    /// <summary>
    /// 类型   
    /// </summary>
    public string type;
    public ulong num;
}

#endregion

#region 每日问答
[System.Serializable]
public class Question : InfoBase
{
    public QuestionData data;
}

[System.Serializable]
public class QuestionData
{
    public QuestionAward award;
    public QuestionInfo question;
    public long cooling_sec;
}
[System.Serializable]
public class QuestionAward
{
    /// <summary>
    /// 类型   
    /// </summary>
    public string type;
    public float num;
}

[System.Serializable]
public class QuestionInfo
{
    /// <summary>
    /// 问答ID
    /// </summary>
    public int id;
    /// <summary>
    /// 问题
    /// </summary>
    public string question;
    /// <summary>
    /// 答案选项
    /// </summary>
    public List<ItemQuestionInfo> option;
}

[System.Serializable]
public class QuestionLocal
{
    public QuesListData data;
}

[System.Serializable]
public class QuesListData
{
    public QuestionAward award;
    public List<QuestionInfo> questions;
    public long cooling_sec;
}
[System.Serializable]
public class ItemQuestionInfo:ItemBase
{
    /// <summary>
    /// 回答的内容
    /// </summary>
    public string option;
    /// <summary>
    /// 回答对错 0错误 1正确
    /// </summary>
    public int type;
}

#endregion

#region 外卖传单
[System.Serializable]
public class TakeOut:InfoBase
{
    public TakeOutData data;
}

[System.Serializable]
public class TakeOutData
{
    public TakeOutType award;
    public long cooling_sec;
}

[System.Serializable]
public class TakeOutType
{
    /// <summary>
    /// 类型   
    /// </summary>
    public string type;
    public float num;
}

#endregion

#region 紧急招聘
[System.Serializable]
public class EMS : InfoBase
{
    public EMSData data;

    /// <summary>
    /// Builds a hiring reward on the client without a server call. It reads the home data from
    /// DataMng, so that data must already be loaded.
    /// </summary>
    static public EMS getOne(bool frist)
    {
        EMS ems = new EMS();
        ems.data = new EMSData();
        ems.data.award = new EMSType();
        // Only the first role with role equal to 0 is used. When none exists the method returns
        // null, so callers must handle a null result.
        var listNPC = MonoSingleton<DataMng>.Instance.HomeIndex.data.npc_npc.role_list;
        foreach (var role in listNPC)
        {
            if (role.role == 0)
            {
                List<ItemPrizeArr> listPrize = new List<ItemPrizeArr>();

                foreach (var item in role.prize_arr)
                {
                    // On the first roll, prizes whose reward_type is "diamond" are left out of the
                    // pool. Otherwise every prize of the role stays in.
                    if (frist == true)
                    {
                        if (item.reward_type == "diamond")
                            continue;
                        listPrize.Add(item);
                    }
                    else
                        listPrize.Add(item);
                }

                // The pick is made only from the filtered list. If every prize was a diamond and
                // frist is true, the list passed in is empty.
                ItemPrizeArr itemChoice = CLMath.RollOneByArr(listPrize);
                ems.data.award.type = itemChoice.reward_type;
                // num is a range written as "min-max", for example "10-50". Both parts must be
                // present, or strs[1] throws. A part that fails to parse becomes 0.
                string[] strs = itemChoice.num.Split('-');
                float minNum;
                float.TryParse(strs[0], out minNum);
                float maxNum;
                float.TryParse(strs[1], out maxNum);
                // For floats, Random.Range returns a value between minNum and maxNum with both ends
                // included. For "10-50" it gives something like 37.42.
                ems.data.award.num = UnityEngine.Random.Range(minNum, maxNum);
                // Only coin rewards keep a fractional amount. Every other type is rounded down, so
                // 37.42 becomes 37.
                if (ems.data.award.type != "coin")
                {
                    // Mathf.Floor rounds toward minus infinity. Since the range bounds are
                    // normally non-negative, this simply drops the fraction.
                    ems.data.award.num = Mathf.Floor(ems.data.award.num);
                }
                return ems;
            }
        }

        return null;
    }
}

#endregion
