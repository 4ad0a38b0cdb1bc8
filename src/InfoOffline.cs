using System;

/// <summary>
/// Reply of index/offline_update: whether the player was away, and the coins the booths earned
/// meanwhile (offline time is capped by the server at five hours).
/// </summary>
[Serializable]
public class Offline : InfoBase
{
    public DataOffline data;
}

[Serializable]
public class DataOffline
{
    public bool is_offline;
    public long offline_coin;
    /// <summary>
    /// Seconds away that earned coins.
    /// </summary>
    public long offline_time;
}
