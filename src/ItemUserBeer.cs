/*
 * Serializable records for a user's beer entry: type, counts, a coin value, flags, a log id and
 * used data, which holds a string and a level, thumb and text block. DataXh has the same fields as
 * DataXhUsed.
 */
using System;
[Serializable]
public class ItemUserBeer{
    public int type;
	public int num;
    public int used_num;
    public float fcoin;
    public bool is_show;
    public string log_id;
    public bool is_used;
    public DataBeerUsed used_data;
}
[Serializable]
public class DataBeerUsed
{
    public string hf_str;
    public DataXhUsed xh_data;
}

[Serializable]
public class DataXhUsed
{
    public string level;
    public string thumb;
    public string str_str;
}
[Serializable]
public class DataXh
{
    public string level;
    public string thumb;
    public string str_str;
}
