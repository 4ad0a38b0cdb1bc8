using UnityEngine;

/// <summary>
/// One booth of the street: its data, where its price shows, and its talk board.
/// </summary>
public class ShopBooth : MonoBehaviour
{
	public DataBooth mData;
	public Transform TranPricePos;
	public UiItemGameTanFan TanFan;
}
