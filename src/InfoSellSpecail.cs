using System;
using System.Collections.Generic;

#region 特效小吃出售
/// <summary>
/// Reply of staple/seller_order: the special snacks shown on the rare tab of the sell view.
/// </summary>
[Serializable]
public class InfoSellSpecail : InfoBase
{
    public List<ItemSnackSpecail> data;
}

[Serializable]
public class ItemSnackSpecail : ItemBase
{
    /// <summary>
    /// 小吃id，出售时上报
    /// </summary>
    public int id;
    public string thumb;
    public string title;
    /// <summary>
    /// 售价（元）
    /// </summary>
    public string price;
    /// <summary>
    /// 是否可出售
    /// </summary>
    public bool is_seller;
    public string desc;
    /// <summary>
    /// 拥有数量
    /// </summary>
    public int num;
}
#endregion
