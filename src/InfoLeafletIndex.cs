using System;

/// <summary>
/// Reply of leaflet/add_leaflet (leaflets by ad); its data is also the home page's leaflet part
/// (InfoHomeIndex.data.leaflet).
/// </summary>
[Serializable]
public class InfoLeafletIndex : InfoBase
{
    public DataLeafletIndex data;
}

[Serializable]
public class DataLeafletIndex : DataRewardVerify
{
    /// <summary>
    /// Leaflets left.
    /// </summary>
    public int leaflet_stock;
}
