/*
 * Reply shapes for the tribute, friend rank and channel requests. Each top-level class derives
 * from InfoBase and carries its payload in a data field, and each paged reply pairs an allpage
 * count with a list. Row types derive from ItemBase. ItemFriTributeLog serves both the per-friend
 * tribute log and the friend list, so a change to it touches both replies.
 */
using System;
using System.Collections.Generic;

#region 好友贡献 tribute/index
/// <summary>
/// Tribute ("共同经营") screen data from tribute/index.
/// </summary>
[Serializable]
public class FriendShip : InfoBase
{
    public DataFriendShip data;
}
[Serializable]
public class DataFriendShip
{
    public float earnings_total;
    public float receive_limit;
    public float today_earnings;
    public float total_earnings;
    public float tribute_earnings;
    public int friends_total;
    public int show_onekey_num;
    public string intro;
    public bool is_show_channel;
    public bool is_bind_lastid;
    /// <summary>
    /// last_user wraps the inviter in an is_exist flag, so the inviter's own fields sit one level
    /// down in info.
    /// </summary>
    public FriendShipLastUser last_user;
    public FriendShipChannel channel;
}
[Serializable]
public class FriendShipLastUser
{
    public int is_exist;
    public FriendShipLastInfo info;
}
/// <summary>
/// The inviter as tribute/index gives it: the same fields as InviteInfo.
/// </summary>
[Serializable]
public class FriendShipLastInfo : InviteInfo
{
}
[Serializable]
public class FriendShipChannel
{
    public float apply_condition;
    public float today_money;
    /// <summary>
    /// 0 申请升级 1申请中 2 被拒绝，3已经开通
    /// </summary>
    public int is_channel;
    public float all_distribution_log;
}
#endregion

#region 贡献气泡 tribute/bubble
[Serializable]
public class Bubble : InfoBase
{
    public DataBubble data;
}
[Serializable]
public class DataBubble
{
    /// <summary>
    /// Starts as an empty list, so a DataBubble built in code holds no bubbles rather than a null
    /// list.
    /// </summary>
    public List<ItemFriendTribute> tribute = new List<ItemFriendTribute>();
}
[Serializable]
public class ItemFriendTribute : ItemBase
{
    public int id;
    public string head_img;
    public float earnings;
}
#endregion

#region 领取贡献 tribute/receive, tribute/batch_receive
[Serializable]
public class TributeReceive : InfoBase
{
    /// <summary>
    /// Both the single and the batch receive reply with this same three-figure shape.
    /// </summary>
    public DataTributeReceive data;
}
[Serializable]
public class DataTributeReceive
{
    public float earnings_total;
    public float add_tribute;
    public float all_money;
}
#endregion

#region 排行 tribute/rank, friend/friend_rank
[Serializable]
public class FriendTributeRank : InfoBase
{
    public FriendTributeRankData data;
}
[Serializable]
public class FriendTributeRankData
{
    public int allpage;
    /// <summary>
    /// Starts empty like the other paged lists here and is read together with allpage.
    /// </summary>
    public List<ItemFriendTributeRank> list = new List<ItemFriendTributeRank>();
}
[Serializable]
public class ItemFriendTributeRank : ItemBase
{
    public string head_img;
    public string user_nickname;
    public float tribute_total;
    /// <summary>
    /// Only friend/friend_rank sends it; the tribute rank leaves it negative and shows tribute_total.
    /// </summary>
    public double friend_coin = -1;
}
#endregion

#region 贡献日志 tribute/log
[Serializable]
public class FriendTributeLog : InfoBase
{
    public DataFriendTributeLog data;
}
[Serializable]
public class DataFriendTributeLog
{
    public int allpage;
    public List<ItemFriendTributeLog> list = new List<ItemFriendTributeLog>();
}
[Serializable]
public class ItemFriendTributeLog : ItemBase
{
    /// <summary>
    /// yyyyMMdd
    /// </summary>
    public string day;
    /// <summary>
    /// The earnings of the one day named by day above.
    /// </summary>
    public float earnings;
}
#endregion

#region 好友贡献明细 tribute/loglist, tribute/user_tribute_rank
[Serializable]
public class InfoFriTributeLog : InfoBase
{
    public DataFriTributeLog data;
}
[Serializable]
public class DataFriTributeLog
{
    public int allpage;
    public List<ItemFriTributeLog> list = new List<ItemFriTributeLog>();
}
[Serializable]
public class ItemFriTributeLog : ItemBase
{
    public string user_nickname;
    public string head_img;
    /// <summary>
    /// The same row type fills the friend list of DataFriendMyInvite, so these four fields are
    /// shared by both screens.
    /// </summary>
    public float total_earning;
    public string invite_code;
}
#endregion

#region 我的好友 tribute/friends, tribute/search_firend
/// <summary>
/// A page of friends, with the friend counts of both levels (as InfoFriendsCount gives them).
/// </summary>
[Serializable]
public class FriendMyInvite : InfoBase
{
    public DataFriendMyInvite data;
}
[Serializable]
public class DataFriendMyInvite : DataFriendsCount
{
    public int allpage;
    public List<ItemFriTributeLog> list = new List<ItemFriTributeLog>();
}
#endregion

#region 渠道详情 tribute/channel_info
[Serializable]
public class InfoChannelDetail : InfoBase
{
    public DataChannelDetail data;
}
[Serializable]
public class DataChannelDetail
{
    /// <summary>
    /// Channel figures for today, yesterday and in total, with channel_num and a free-text desc for
    /// the detail screen.
    /// </summary>
    public float today_money;
    public float yesterday_money;
    public float all_money;
    public int channel_num;
    public string desc;
}
#endregion
