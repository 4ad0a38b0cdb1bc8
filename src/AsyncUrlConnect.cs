/*
 * Sends signed POST requests to a game server and turns the JSON replies into InfoBase-derived
 * objects. It also reads JSON files from StreamingAssets and turns form-style argument strings
 * into JSON. Callers pass one of the many relative endpoint constants to ReqPost, RequestPost,
 * Post, AsyncData or PostSlience, which append it to host and hand it to PostText. PostText stamps
 * every request with a random nonce, a Unix timestamp and a SHA1 signature over those two values
 * plus the body pairs, then adds the version and user-token headers. The reply string goes back to
 * the caller for deserialization. The shared static user_token and the -201 logout handling tie
 * all requests to the current login session.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Security.Cryptography;
using UnityEngine;
using UnityEngine.Networking;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Loxodon.Framework.Asynchronous;
using QFramework;
using QFramework.Example;
/// <summary>
/// URL类型网络连接辅助类
/// </summary>
public class WebUtil:Singleton<WebUtil>
{
    protected const bool NeedSha1 = true;

    public const bool FromLocal = false;

    /// <summary>
    /// host is built from domain once, when the static fields are initialized, so assigning domain
    /// later at runtime does not change host or any request URL.
    /// </summary>
    public static string domain = "https://game-api.example/";
    public static string host = domain + "api/";

    /// <summary>
    /// PostText sends this as the user-token header when it is not null. It is added after the
    /// signature is computed, so the token is never part of the signed string.
    /// </summary>
    public static string user_token = "";

    //应用权限接口，主要准备仅限审核状态时
    public const string MustUpdate = "systems/get_version";

    #region 奖励类

    /// <summary>
    /// The endpoint constants below are relative paths, joined to host as host + kind by the
    /// request methods, so none of them starts with a slash.
    /// </summary>
    public const string IndexWatchAds = "index/watch_ads";  //喂鸭子/妈妈汉堡
    public const string GiftBoxTips = "gift/tips";  //直播间说明
    public const string GiftGetResult = "gift/get_result";  //直播间发奖
    public const string GiftReceive = "gift/receive"; //直播间领钻石
    public const string ApplyFixedBonus = "useraddons/apply_bouns";     //兑换固定奖励
    public const string BonusInviteFriend = "useraddons/bonus_invite";
    public const string UserAddonsBonus = "useraddons/bonus";     //查询分享奖励
    public const string NoticeReaded = "systems/read_notice";
    public const string NoticeList = "systems/notice";
    #endregion

    #region 首页

    /// <summary>
    /// HomeIndex and the other index/ paths share one route prefix. InitRankParams and IndexRank
    /// further down both hold "index/rank" and reach the same endpoint.
    /// </summary>
    public const string HomeIndex = "index/index";
    public const string IndexFeed = "index/feed"; //喂食

    public const string IndexAddDoubleProductionTime = "index/add_double_production_time"; //增加双倍收益时间
    public const string IndexReceiverCoin = "index/receiver_coin"; // 长时间未打开收取收益


    //========铺位相关=========

    //购买铺位
    public const string BucketBuy = "bucket/buy";

    //铺位我的信息
    public const string BucketIndex = "bucket/index";
    //铺位出售
    public const string BucketSell = "bucket/sell";

    //广告点击回调
    public const string AdsPush = "ads/push";
    public const string AdsClick = "ads/click";

    #endregion

    #region 认证相关

    //apple主登录认证
    public const string AppleRegister = "user/user_apple_login";
    //微信主登录认证
    public const string WechatRegister = "user/wechat_register";
    //手机登录
    public const string SmsRegister = "user/user_mobile_login";
    //账号密码登录
    public const string PhonePwRegister = "user/user_name_login";
    //获取手机验证码
    public const string GetVerifyCode = "getverifycode/get_code_v2";
    public const string GetBindCode = "getverifycode/get_new_code";

    public const string BindPhone = "user/bind_mobile";

    //设置账户
    public const string UserCancel = "user/unsubscribe";
    #endregion

    #region「 我的页面相关 」

    //=======我的好友相关=======
    public const string uploadbackground = "useraddons/background";
    //我的好友列表
    public const string MyFriendsList = "useraddons/friends";
    //绑定我的推荐人
    public const string BindInviteCode = "useraddons/binding_relationship";

    //我的信息
    public const string UserGetInfo = "user/get_info";

    //我的分享链接
    public const string MyShareLink = "useraddons/my_share_link";

    #endregion

    #region 提现
    //查看我的账户
    public const string GetMyMoney = "money/get_my_money";
    //钱包明细
    public const string MoneyDetail = "money/get_money_detail";
    //钱包提现
    public const string Withdrawal = "pay/pay_user_wx_account_v2";
    //申请提现
    public const string ApplyForWithdrawal = "pay/pay_user_aduit_v2";

    #endregion

    #region 社群相关

    //社群信息
    public const string SocialInformation = "user/social_contact";

    #endregion

    #region 我的 XX 相关 （编号-名称）

    // （187）我的等级
    public const string MyLevelList = "useraddons/user_level";

    // （133）等级领取奖励
    public const string MyLevelReward = "useraddons/level_reward";

    // （108）我的师生绑定页面
    public const string MyMasterBind = "user/user_bind_list";

    // （156）我的支付宝提现账号
    public const string MyAliPayWithdraw = "pay/pay_user_alipay_account";

    #endregion

    #region 进贡相关接口

    //进度接口
    public const string TributeProgress = "tribute/trubute_progress";

    //好友信息
    public const string FriendsCount = "tribute/get_friends_total";
    /// <summary>
    /// TributeFriends and FriendMyInviteRank hold the same path, as do TributeIndex and
    /// FriendShipInit, so either name sends an identical request.
    /// </summary>
    public const string TributeFriends = "tribute/friends";

    //进贡主界面
    public const string TributeIndex = "tribute/index";
    //手动升级达人
    public const string TributeUpgrade = "tribute/upgrade";
    //领取进贡奖励
    public const string TributeReceive = "tribute/receive_tribute";

    #endregion

    #region 打地鼠接口

    public const string H5TaskUrl = "index/get_url";

    //小说SDK完成任务囑咐服务器
    public const string H5NovelNotify = "index/do_external_task";
    //分享领取SDK的奖励
    public const string GetSdkReward = "grassland/reward_sdk";
    //一览通知服务器视频播放完成
    public const string YiLanNotify = "grassland/video_notice";

    #endregion

    #region 熟练度相关

    public const string GetCoinLog = "profit/get_coinlog";
    public const string GetLogSpeed = "profit/get_powerlog";
    public const string GetLogGrass = "profit/get_foragelog";
    public const string ProfitIndex = "profit/index";
    #endregion

    #region 开心牧场任务界面数据相关

    public const string FinishTask = "grassland/notice_task";
    public const string GrasslandTaskList = "grassland/task_list";
    //实物任务接口
    public const string ForageTaskList = "grassland/get_forage_list";

    #endregion
    #region 活动相关
    //活动列表
    public const string HelpMenu = "systems/help";
    public const string InitParams = "index/initParams";

    #endregion

    #region  小程序任务

    //获取小程序任务列表
    public const string AppletTask = "useraddons/applet_task";

    //获取小程序任务列表
    public const string AppletTaskFinish = "useraddons/applet_task_finish";
    #endregion

    #region  摊位商店
    //获取摊位初始参数
    public const string ShopParams = "shop/index";
    //店铺选择面板
    public const string ShopStapleKind = "staple/seller_type";
    //小卖部商品列表
    public const string ShopStapleList = "staple/seller_list";
    //主食包购买
    public const string ShopStaplebuy = "staple/staple_buy";
    public const string ShopForCheck = "shop/check_shop";
    public const string ShopBuy = "shop/buy_foods";
    #endregion
    //财富排行榜
    public const string InitRankParams = "index/rank";
    //获取钻石参数
    public const string GetDiamondParams = "task/my_achievement";
    //获取繁荣度参数
    public const string GetProsperousParams = "prosperitytask/index";

    public const string GetProsperousWatchParams = "prosperitytask/watch_ads";
    //摊位出售详单页
    public const string SellDetailParams = "shop/sell_list";
    //出售下单
    public const string SellOder = "shop/buy_order";
    //出售详单日志
    public const string SellDetailLogParams = "shop/sell_log_v2";

    #region 仓库
    public const string WerehouseParams = "shop/my_goods"; //旧版
    public const string WarehouseNew = "staple/foodslist"; //新版 主食
    public const string WarehouseNewV2 = "staple/foodslist_v2"; //新版 主食
    public const string RareFoodList = "staple/foods_rare"; //特殊商品列表
    public const string RareFoodCook = "staple/make_rare"; //烹饪特殊商品
    public const string DecomposeFood = "staple/break_down"; //分解

    #endregion

    #region 摇奖   
    //源面板刷新接口
    public const string ComposeStaple = "staple/staple_compose"; //合成主食
    public const string StapleTrade = "staple/staple_seller"; //主食交易
    public const string UserStaple = "staple/user_staple"; //烹饪
    public const string UserStapleV2 = "staple/user_staple_v2"; //烹饪
    /// <summary>
    /// Same path as LuckDraw below, so both constants address one endpoint.
    /// </summary>
    public const string LuckWheelInitParams = "lottery/index";
    public const string UserStapleV3 = "staple/user_staple_v3"; //烹饪末尾幸运色
    public const string CompStapleEff = "staple/staple_compose_v2"; //合成末尾色接口
    public const string SnackDrawParams = "shop/foods_lottery";
    public const string SnackDrawResultParams = "shop/lottery_result";
    public const string SnackDrawParamsV2 = "shop/foods_lottery_v2";
    public const string SnackDrawResultParamsV2 = "shop/lottery_result_v2";
    public const string StapleDrawResult = "staple/staple_result"; //主食摇奖结果
    public const string StapleSelResult = "staple/staple_result_spec";//选中摇奖结果
    #endregion

    #region 友谊赠币
    public const string SigninIndex = "signin/index";//料理屋签到状态
    public const string SigninReq = "signin/signin_receive"; //料理屋签到发币 
    public const string SearchFriend = "tribute/search_firend"; //搜索好友 
    #endregion

    #region  钻石明细

    public const string DiamondDetailParams = "shop/diamond_log";

    public const string DiamondGive = "shop/give_diamond";


    #endregion

    #region  钻石通过广告获取
    /// <summary>
    /// 餐厅界面获取金币
    /// </summary>
    public const string DiamondGetWatchParams = "task/watch_ads";
    /// <summary>
    /// 餐厅界面获取金币
    /// </summary>
    public const string DiamondGetParams = "task/receive";
    #endregion

    #region  首富任务
    /// <summary>
    /// 获取富将军角色参数
    /// </summary>
    public const string MillionaireGetParams = "role/rich";
    #endregion

    #region  拜访任务
    /// <summary>
    /// 拜访任务题目获取
    /// </summary>
    public const string QuestionParams = "role/scholar";
    /// <summary>
    /// 开启拜访
    /// </summary>
    public const string TakeOutParams = "role/open_take_away";
    /// <summary>
    /// 开启外卖箱
    /// </summary>
    public const string EMSParams = "role/open_courier";
    /// <summary>
    /// 展位领取奖励
    /// </summary>
    public const string RewardForParams = "booth/get_reward";
    /// <summary>
    /// 继续送快递请求
    /// </summary>
    public const string MoreEMSParams = "role/get_more_courier";
    /// <summary>
    /// 友谊币界面初始化请求
    /// </summary>
    public const string FriendShipInit = "tribute/index";
    /// <summary>
    /// 气泡数据请求
    /// </summary>
    public const string BubbleParams = "tribute/bubble";

    /// <summary>
    /// 进贡排行榜
    /// </summary>
    public const string FriendShipRank = "tribute/rank";

    /// <summary>
    /// 贡献排行榜
    /// </summary>
    public const string FriendMyInviteRank = "tribute/friends";
    /// <summary>
    /// 进贡累计直接获取
    /// </summary>
    public const string FriendShipLog = "tribute/log";
    /// <summary>
    /// 进贡累计日志
    /// </summary>
    public const string FriTributeLog = "tribute/loglist";
    /// <summary>
    /// 增加繁荣度（生产金币收益）
    /// </summary>
    public const string CoinUpProsperity = "booth/add_prosperity";
    /// <summary>
    /// 我的邀请码参数
    /// </summary>
    public const string MyInviteCodeParams = "tribute/invite";
    /// <summary>
    /// 进贡奖励
    /// </summary>
    public const string TributeReceiveParams = "tribute/receive";

    /// <summary>
    /// 进贡奖励
    /// </summary>
    public const string AllTributeReceiveParams = "tribute/batch_receive";
    /// <summary>
    /// 繁荣度规则
    /// </summary>
    public const string ProsperousRule = "index/introduce";
    /// <summary>
    /// 申请达人
    /// </summary>
    public const string ApplyChannel = "tribute/apply_channel";
    /// <summary>
    /// 渠道详情
    /// </summary>
    public const string ChannelDetail = "tribute/channel_info";
    /// <summary>
    /// 好友进贡排行
    /// </summary>
    public const string FriDateTribute = "tribute/user_tribute_rank";
    #endregion

    #region 抽奖接口

    /// <summary>
    /// 抽奖页面初始化数据接口
    /// </summary>
    public const string LuckDraw = "lottery/index";
    //抽奖结果
    public const string LuckWheelResult = "lottery/get_result";
    //增加抽奖次数
    public const string LuckWheelAdd = "lottery/add_num";
    //领奖
    public const string LuckDrawGetReward = "lottery/receive";
    #endregion

    #region 探险接口
    /// <summary>
    /// 探险每日初始化页面数据
    /// </summary>
    public const string ExploreIndex = "explore/index";
    /// <summary>
    /// 免费探险进入
    /// </summary>
    public const string ExploreFreeEnter = "explore/free";
    /// <summary>
    /// 广告探险进入
    /// </summary>
    public const string ExploreWatchEnter = "explore/watch";
    /// <summary>
    /// 获取探险等级
    /// </summary>
    public const string ExploreLevel = "explore/level";
    /// <summary>
    /// 判断是否可以开始探险
    /// </summary>
    public const string ExploreReceive = "explore/receive";
    /// <summary>
    /// 解救玩家
    /// </summary>
    public const string ExploreRelieve = "explore/relieve";
    /// <summary>
    /// 家人凯旋奖励
    /// </summary>
    public const string ExploreReward = "explore/reward";
    /// <summary>
    /// 第三方探险奖励
    /// </summary>
    public const string ExploreRewardOther = "explore/reward_other";

    #endregion

    #region  上报
    /// <summary>
    /// Unlike the other paths, this one ends in a query string, so whatever text follows it in kind
    /// becomes the value of the sign parameter. The nonce, timestamp and signature still travel as
    /// headers.
    /// </summary>
    public const string textUrl = "index/index/text?sign=";  //获取code

    public const string IndexRank = "index/rank";  //获取排名列表
    public const string IndexGetToken = "index/get_token";  //获取token

    public const string OfflineUpdate = "index/offline_update";   //进入游戏点击右上角  ：上报订单(老接口)


    public const string OfflineUpdateGet = "index/offline_profit";   //打开离线面板


    public const string ReviceCoinGet = "index/revice_coin";  //点击收取离线收益


    public const string SkipNovice = "index/skip_novice";  //跳过新手引导

    public const string NoviceGetGrass = "index/give_forage";  //获取饲料

    public const string BoothUpgrade = "booth/upgrade";

    public const string IndexRidership = "index/ridership";  //获取骑手

    public const string BoothTransaction = "booth/transaction";  //牧场主交易

    public const string BoothHire = "booth/hire";  //解锁骑手

    /// <summary>
    /// Same path as BoothUpgradeBooth further down.
    /// </summary>
    public const string BoothUpStar = "booth/upgrade_booth";  //升级商铺星级

    public const string BoothAddDoubleSec = "booth/add_double_sec";  //加速双倍产量
    //商铺传单
    public const string LeafletIndex = "leaflet/index";  //商铺传单界面
    public const string LeafletSend = "leaflet/send_leaflet";  //发传单
    public const string LeafletAdd = "leaflet/add_leaflet";  //增加传单

    public const string IndexUpdatePower = "index/update_power";  //上报更新繁荣度

    public const string IndexAddPower = "index/add_power";  //上报增加繁荣度
    public const string IndexGetNPC = "index/get_npc";  // 获取npc

    public const string IndexGetPowerWatch = "index/get_power_watch";  // 观看广告创造繁荣度

    public const string IndexUpdateSeller = "index/update_seller";  // 上报摆摊

    public const string BoothUpgradeBooth = "booth/upgrade_booth";  //商铺升级
    public const string TDYKBlackBox = "notice/tdrisk";//通订黑盒上报
    public const string IndexDevice = "index/deveice_check"; // 检测账号和设备
	
	//领取展位奖励（繁荣度）
    public const string BoothGetRichReward = "booth/get_rich_reward";
    //领取展位奖励（外卖管理）
    public const string BoothGetWaiMaiReward = "booth/get_waimai_reward";
	
	//广告回调指令通知服务器
    public const string NoticeAdsNotify = "notice/ads_notify";
    
    //钻石排名界面点击X2（点击上报）
    public const string ReportJewel = "report/diamondsup";
    //繁荣度x2、金币翻倍统计
    public const string ReportAdsUp = "report/adsup_v2";
    //领取外卖奖励（点击上报）
    public const string ReportGetWaiMai = "report/get_waimai_reward";
    //领取财富展位奖励(点击上报) 
    public const string ReprotGetRich = "report/get_rich_reward";
    //主界面探险次数不足，点击上报
    public const string ReportExploreup = "report/exploreup";
    //探险领取奖励，点击上报
    public const string ReportExplorefinish = "report/explorefinish";
    //账号绑定上报（点击上报）
    public const string ReportUserUp = "report/user_up";
    //账号主动同步，后端模拟上报
    public const string ReportUserUpSilence = "report/user_synchro";
    ///领取外卖，快递奖励（点击上报）
    public const string ReportExpressOut = "report/get_express_out";


	/// <summary>
	/// 领取主食抽奖结果（额外奖励）
	/// </summary>
	public const string GetInfoDrawStaple = "staple/staple_lottery_v2";
	//订单收货（点击上报）
	public const string StapleSellerOrder = "staple/seller_order";
	//发货收到订单时迪纹送，上报地址rare
	public const string StapleSellerRare = "staple/seller_rare";
	//兑换鲜花 gold、bloom（点击）
	public const string PayExchange = "pay/pay_exchange";

    //预上报接口
    public const string PreportGromoreAdvise = "notice/ads_new_notify";

    #region 繁荣度钻石每日抽奖
    //钻石抽奖界面信息
    public const string JewelDrawInfo = "diamondlottery/index";

    //领奖      
    public const string JewelDrawGo = "diamondlottery/get_reward";

    //领奖点击上报      
    public const string JewelDrawGetPoint = "diamondlottery/get_point";
    #endregion
    #endregion

    #region  友谊赠币参数
    //获取好友列表面板
    public const string FriVisitIndex = "friend/index";
    //访问好友面板
    public const string FriGoVisit = "friend/visit_friend";
    //添加好友
    public const string FriVisitAdd = "friend/add_friend";
    //删除好友
    public const string FriVisitDelete = "friend/del_friend";
    //搜索好友
    public const string FriVisitQuery = "friend/search_user";
    //访问日志
    public const string FriVisitLog = "friend/visit_log";
    //赠送友谊币
    public const string FriCoinGive = "friend/give_fcoin";
    //兑换日志
    public const string FriCoinExchangeLog = "friend/fcoin_log";
    //赠送日志
    public const string FriCoinGiveLog = "friend/fcoin_give_log";
    //指定访问日期
    public const string FriCoinLogDate = "friend/my_visit_log";
    //指定好友
    public const string FriCoinLogFri = "friend/friend_fcoin_log";
    //跳转好友
    public const string FriVisitFind = "friend/find_friend";
    #endregion
    #region  友谊赠币商城参数 
    //商城初始化
    public const string FriShopParams = "integral/index";
    //碎片换物品
    public const string FriShopCompose = "integral/give_goods";
    //碎片合成
    public const string FragmentCompose = "staple/fragment_compose";
    //好友排行
    public const string FriendCoinRank = "friend/friend_rank";
     //友谊赠币转盘
    public const string FriendWatchAds = "friend/watch_ads";
    #endregion

    /// <summary>
    /// The private constructor keeps callers going through Singleton&lt;WebUtil&gt;.Instance, as
    /// ReqPost and PostSlience do.
    /// </summary>
    private WebUtil() { }
    #region 外调方法和数据统一发送请求
    /// <summary>
    /// Static shortcut that forwards to the singleton's RequestPost, so callers need not fetch the
    /// instance themselves.
    /// </summary>
    public static async Task<T> ReqPost<T>(string kind, string body = "") where T : InfoBase,new(){
        return await Singleton<WebUtil>.Instance.RequestPost<T>(kind,body);
    }
    /// <summary>
    /// The parsed result is discarded, and async void means callers cannot await completion or
    /// observe exceptions. Side effects inside RequestPost, such as the error toast and the -201
    /// logout, still run.
    /// </summary>
    public async void Post(string kind, string body = "")
    {
        await RequestPost<InfoBase>(kind,body);
    }
    /// <summary>
    /// RequestPost never returns null. Every failure path yields either the server's parsed object
    /// or a fresh T whose code is 0, so callers can read code without a null check.
    /// </summary>
    public async Task<T> RequestPost<T>(string kind, string body = "") where T : InfoBase,new()
    {
        string url = host + kind;
        Debug.Log(url);
        var result=await PostText(body,url);
        // PostText gives null on an HTTP or network error and "" if no content was captured. Both
        // cases become a default T with code 0.
        if (result.IsNullOrEmpty()){
            var nulls = new T();
            nulls.code = 0;
            return nulls;  
        }
        Debug.Log(result);        
        T dat;
        // Malformed JSON is swallowed here and treated like an empty reply, falling into the
        // code-0 branch below.
        try { dat=JsonUtility.FromJson<T>(result); } catch (Exception) { dat=null; }
        if (dat.IsNull()){
            var nulls = new T();
            nulls.code = 0;
            return nulls;                   
        }else{
            int code = dat.code;
            // -201 is handled as an expired session. The settings view-model's logout button
            // handler runs, and the parsed object is still returned to the caller afterwards.
            if (code == -201)
            {
                VmMySetting vmMy = VmCenter.GetVm<VmMySetting>();  	// 自动退出登录
                vmMy.BtnLogout.DelOnBtn();
            }
            // Any reply whose success flag is false shows the server's msg as a toast before
            // returning. Callers therefore should not show the same message again.
            if (!dat.success){
                Singleton<UiCenter>.Instance.ShowToast(dat.msg);
            }
            return dat;            
        }
    }
    // 异步
    public async Task<InfoBase> AsyncData(Type t,string kind, string body = "")
    {
        string url = host + kind;
        Debug.Log(url);
        var result=await PostText(body,url);
        return JsonUtility.FromJson(result, t) as InfoBase;
    }
    //特殊传home地址
    private async Task<string> PostText(string body , string url){
        var www = new RESTClient.RestRequest(url, RESTClient.Method.POST);
        Dictionary<string, string> args = new Dictionary<string, string>();

        // The nonce makes two requests with the same body and the same second-resolution timestamp
        // produce different signatures.
        args.Add("signaturenonce", RandomString());
        args.Add("timestamp", CLMath.GetUnixTime().ToString());

        // At this point args holds only signaturenonce and timestamp, so the signature covers
        // those two values plus the body pairs. The user-token and app-system headers added
        // afterwards are not signed.
        args.Add("signature", GetSignature(args, body));   //签名
        // app-system is set directly on the request rather than through the sorted list, combining
        // the literal prefix "and" with the current version from DataMng.
        www.AddHeader("app-system", "and"+QFramework.MonoSingleton<DataMng>.Instance.mNowVersion);

        if (user_token.IsNotNull()){
            args.Add("user-token", user_token);
        }
        List<KeyValuePair<string, string>> argsList = new List<KeyValuePair<string, string>>(args);
        // Headers are sorted by key before being attached, so they always go out in the same
        // order: signature, signaturenonce, timestamp, then user-token.
        argsList.Sort(delegate(KeyValuePair<string, string> s1, KeyValuePair<string, string> s2) { return s1.Key.CompareTo(s2.Key); });
        www.AddHeadersList(argsList);

        // An empty body is not attached at all. The request then carries only headers, and
        // GetSignature signs just the nonce and timestamp.
        if (body.IsNotNullAndEmpty()){
            www.AddBody(body,"text/plain; charset=UTF-8");
        }
        var ResponseContent = "";
        // The lambda writes into the captured local ResponseContent, which is how the response
        // text leaves the callback and reaches the return statement.
        Action<RESTClient.IRestResponse<string>> callback = response =>
        {
            // Handle callback of request
            if (response.IsError)
            {              
                Debug.Log("Completed: " + response.ErrorMessage + "-"+response.StatusCode);
                ResponseContent = null;
            }
            else
            {
                ResponseContent = response.Content;
            }
        };
        // The request is awaited to completion first, and only then does GetText read the result
        // and invoke the callback. The value returned is whatever the callback has stored by the
        // time GetText returns.
        await www.Request.SendWebRequest();
        www.GetText(callback);
        return ResponseContent;
    }

     
    #endregion
    #region 获取请求签名

    //随机生成字符串
    public string RandomString()
    {
        // Builds an 8-character nonce from the 52 ASCII letters. Random.Range with int bounds
        // excludes the upper bound, so each index falls in 0..51 and never overruns abcs.
        string result = "";
        string abcs = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz";
        for (int i = 0; i < 8; i++)
        {
            result += abcs[UnityEngine.Random.Range(0, abcs.Length)];
        }
        return result;
    }
    //获取签名逻辑
    public string GetSignature(in Dictionary<string, string> dic, string body = "")
    {
        // Works on a copy, so the header dictionary passed in by PostText is not altered by the
        // body pairs merged in here.
        Dictionary<string, string> args = new Dictionary<string, string>();
        args.AddRange(dic, false);
        if (body.IsNotNullAndEmpty())
        {
            // The body is read as form data. For "a=1&b&c=x=y" only a=1 is kept, because items
            // without exactly one '=' are skipped. A body key that duplicates nonce, timestamp or
            // an earlier body key makes Dictionary.Add throw ArgumentException.
            string[] bodys = body.Split('&');
            foreach (var item in bodys)
            {
                var temp = item.Split('=');
                if (temp.Length != 2)
                    continue;
                args.Add(temp[0], temp[1]);
            }
        }
        List<KeyValuePair<string, string>> argsList = new List<KeyValuePair<string, string>>(args);
        // Keys are sorted so the client and server build the same string regardless of insertion
        // order, e.g. "a=1&signaturenonce=Xy&timestamp=170".
        argsList.Sort(delegate (KeyValuePair<string, string> s1, KeyValuePair<string, string> s2) { return s1.Key.CompareTo(s2.Key); });
        var sb = new System.Text.StringBuilder();
        foreach (KeyValuePair<string, string> pair in argsList)
        {
            // Every pair is written as key=value followed by '&', with no URL encoding, so values
            // are signed exactly as they appear in the body.
            sb.Append(pair.Key + "=" + pair.Value + "&");
        }
        // Drops the trailing '&'. At least one pair must be present: with no pairs the length is 0
        // and Remove(-1, 1) throws ArgumentOutOfRangeException. PostText always supplies nonce and
        // timestamp, so that case cannot arise from there.
        sb.Remove(sb.Length - 1, 1);
        Debug.Log("signature :" + sb);
        // A fixed suffix is appended directly after the last value, with no separator. For example
        // "a=1&signaturenonce=Xy&timestamp=170" becomes
        // "a=1&signaturenonce=Xy&timestamp=170SIGNATURE_SALT" before hashing, and the server must
        // build the same string to verify.
        var result = sb + "SIGNATURE_SALT";
        return SHA1(result);
    }
    /// <summary>
    /// 对字符串进行SHA1加密。
    /// </summary>
    /// <param name="content">需要加密的字符串</param>
    /// <returns>返回40位小写字符串</returns>
    public static string SHA1(string content)
    {
        // SHA1 yields 20 bytes, which the overload renders as 40 uppercase hex characters; this
        // version lowercases them, which is the form sent in the signature header.
        return SHA1(content, Encoding.UTF8).ToLower();
    }
    /// <summary>
    /// 对字符串进行SHA1加密。
    /// </summary>
    /// <param name="content">需要加密的字符串</param>
    /// <param name="encode">指定加密编码。</param>
    /// <returns>返回40位大写字符串</returns>
    public static string SHA1(string content, Encoding encode)
    {
        try
        {
            HashAlgorithm hashAlg = new SHA1CryptoServiceProvider();
            byte[] bytes_in = encode.GetBytes(content);
            byte[] bytes_out = hashAlg.ComputeHash(bytes_in);
            hashAlg.Dispose();
            // BitConverter produces pairs like "3F-A0-..."; removing the dashes leaves a
            // contiguous 40-character uppercase hex string.
            return BitConverter.ToString(bytes_out).Replace("-", "");
        }
        catch (Exception ex)
        {
            // Any encoding or hashing failure is rethrown as a plain Exception. Only the original
            // message text is kept, and the original exception is not attached as an inner
            // exception.
            throw new Exception("SHA1加密出错：" + ex.Message);
        }
    }
    #endregion

	/// <summary>
	/// 从本地读取配置文件
	/// </summary>
	/// <param name="filename"></param>
	/// <returns></returns>
	public async static Task<string> ReadJsonFromStreaming(string filename)
	{
		// 注意 path 的写法
		string path = "Json/" + filename;
		Debug.Log(path);
		// The file is expected under StreamingAssets/Json. Wrapping the combined path in a Uri
		// gives UnityWebRequest an absolute location to fetch from.
		Uri uri = new Uri(System.IO.Path.Combine(Application.streamingAssetsPath, path));
        UnityWebRequest www = UnityWebRequest.Get(uri);
        await www.SendWebRequest();
        // A failed read is logged and returns null rather than throwing, so callers must check for
        // null before parsing.
        if (www.isNetworkError || www.isHttpError){
            Debug.Log(www.error);
            return null;
        }
        Debug.Log(www.downloadHandler.text);
        return www.downloadHandler.text;
	}

    /// <summary>
    /// Same flow as RequestPost except that it never shows a toast for unsuccessful replies and has
    /// no try/catch around parsing, so it suits background calls that must not surface errors to
    /// the player.
    /// </summary>
    public static async Task<T> PostSlience<T>(string kind, string body = "") where T : InfoBase,new()
    {
        string url = host + kind;
        Debug.Log(url);

        var result = await Singleton<WebUtil>.Instance.PostText(body, url);
        if (result.IsNullOrEmpty())
        {
            var nulls = new T();
            nulls.code = 0;
            return nulls;
        }
        Debug.Log(result);
        // Without a try/catch here, malformed JSON throws out of this method to the caller instead
        // of becoming a code-0 object.
        var dat = JsonUtility.FromJson<T>(result);
        if (dat.IsNull())
        {
            var nulls = new T();
            nulls.code = 0;
            return nulls;
        }
        else
        {
            int code = dat.code;
            if (code == -201)
            {
                VmMySetting vmMy = VmCenter.GetVm<VmMySetting>();  	// 自动退出登录
                vmMy.BtnLogout.DelOnBtn();
            }
            // The reply is parsed a second time, so the object returned is a new instance rather
            // than dat itself, though with identical field values.
            return JsonUtility.FromJson<T>(result);
        }
    }
  
}


public static class ExternMethod
{
    /// <summary>
    /// Turns form text into a flat JSON object whose values are all strings, e.g. "a=1&amp;b=2"
    /// becomes {"a":"1","b":"2"}. Quotes or backslashes inside keys and values are not escaped.
    /// </summary>
    public static string GetJsonArgs(this string  formArgs)
    {
        string temp = formArgs.Replace("=","\":\"").Replace("&","\",\"");
        return "{\""+temp+"\"}";
    }


}
