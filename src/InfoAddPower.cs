using System;

/// <summary>
/// Reply of index/add_power (power by ad) and index/update_power (power spent).
/// </summary>
[Serializable]
public class InfoAddPower : InfoBase
{
    public DataAddPower data;
}

[Serializable]
public class DataAddPower : DataRewardVerify
{
    public float power;
}
