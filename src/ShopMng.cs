using System.Collections.Generic;
using QFramework;
using UnityEngine;

/// <summary>
/// The six booths of the street, in the order of the player's booth list.
/// </summary>
public class ShopMng : MonoSingleton<ShopMng>
{
	public List<ShopBooth> mShops = new List<ShopBooth>();

	public override void OnSingletonInit()
	{
		for (int i = 0; i < 6; i++)
		{
			ShopBooth shop = PrefabStandIn.Create<ShopBooth>("Shop" + i, transform);
			// The talk board shows only while a booth talks.
			shop.TanFan.GoBoard.SetActive(false);
			mShops.Add(shop);
		}
	}

	/// <summary>
	/// Shows each booth's level badge as its data now stands.
	/// </summary>
	public void UpdateLvUp()
	{
		foreach (ShopBooth shop in mShops)
		{
			shop.UpdateLvUp();
		}
	}
}
