using System;

/// <summary>
/// Reply of the friend-coin exchange, the fragment compose and the coin or diamond gifts: the new
/// friend-coin and diamond balances and the coins to add.
/// </summary>
[Serializable]
public class InfoFriCompose : InfoBase
{
    public DataFriCompose data;
}

[Serializable]
public class DataFriCompose
{
    public double current_fcoin;
    public long current_diamond;
    public long add_coin;
}
