using System;
using UnityEngine;

#region 探险 explore/index
[Serializable]
public class ExlporeNum : InfoBase
{
    public DataExlporeNum data;
}
[Serializable]
public class DataExlporeNum
{
    /// <summary>
    /// Explores left today.
    /// </summary>
    public int explore_num;
    public int max_num;
    public string desc;
}

/// <summary>
/// One card of the explore draw; type and number come from the level's CfgCard rows.
/// </summary>
[Serializable]
public class ItemExlpore : ItemBase
{
    public int index;
    public int is_open;
    /// <summary>
    /// 0 face down, 1 turning, 2 shown.
    /// </summary>
    public int Step;
    public string type;
    public float number;
    public bool CanTouch = true;
    public Vector3 Vec3;
    public Vector3 Vec3Pos;
}

/// <summary>
/// One gathered reward on the exit and reward screens.
/// </summary>
[Serializable]
public class ItemExlporeExit : ItemBase
{
    public string type;
    public float number;
}
#endregion

#region 快递 (rolled locally by EMS.getOne, same shape as the takeout award)
[Serializable]
public class EMSData : TakeOutData
{
}
[Serializable]
public class EMSType : TakeOutType
{
}
#endregion

#region NPC奖励 booth/get_reward
[Serializable]
public class GetForReward : InfoBase
{
    public DataGetForReward data;
}
[Serializable]
public class DataGetForReward : DataRewardVerify
{
    public DataNpcReward reward;
    public ItemNPC npc_role_new;
}
[Serializable]
public class DataNpcReward
{
    public float add_coin;
    public long add_prosperity;
    public long add_diamond;
    public float add_num;
    public string award_type;
}
#endregion
