using System;
using System.Collections.Generic;

#region 繁荣度钻石每日抽奖
/// <summary>
/// Reply of diamondlottery/index, held in DataMng.mInfoJewelDraw: the player's points, the wheel
/// prizes and the invite steps.
/// </summary>
[Serializable]
public class InfoJewelDraw : InfoBase
{
    public DataJewelDraw data = new DataJewelDraw();
}

[Serializable]
public class DataJewelDraw
{
    /// <summary>
    /// 当前积分
    /// </summary>
    public int user_point;
    /// <summary>
    /// 积分说明
    /// </summary>
    public string point_str;
    /// <summary>
    /// 今日已邀请人数
    /// </summary>
    public int today_invite_count;
    /// <summary>
    /// 开启初级大转盘需要的积分
    /// </summary>
    public int integral;
    /// <summary>
    /// 转盘上的钻石数
    /// </summary>
    public List<ItemArrList> arr_list = new List<ItemArrList>();
    /// <summary>
    /// 邀请人数对应的积分
    /// </summary>
    public List<ItemInvite> invite_list = new List<ItemInvite>();
}

/// <summary>
/// One slot of the jewel wheel.
/// </summary>
[Serializable]
public class ItemArrList : ItemBase
{
    public int num;
}

/// <summary>
/// One invite step: inviting invite_num friends today gives add_point points.
/// </summary>
[Serializable]
public class ItemInvite : ItemBase
{
    public int invite_num;
    public int add_point;
}

/// <summary>
/// Reply of diamondlottery/get_reward: the slot won, the diamonds now held and the points left.
/// </summary>
[Serializable]
public class InfoJewelDrawResult : InfoBase
{
    public DataJewelDrawResult data;
}

[Serializable]
public class DataJewelDrawResult
{
    public int index;
    public int num;
    public long current_diamond;
    public int user_point;
}
#endregion
