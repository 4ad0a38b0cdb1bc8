using CL;
using QFramework;
using QFramework.Example;
using UnityEngine;

/// <summary>
/// One booth of the street: its data, where its price shows, its talk board and its level badge.
/// </summary>
public class ShopBooth : MonoBehaviour
{
	public DataBooth mData;
	public Transform TranPricePos;
	public UiItemGameTanFan TanFan;

	/// <summary>
	/// The level badge over the booth, on the street layer (UiGameEffect) and named after the booth;
	/// made when the booth is first shown open, and from then on holding the booth's talk board.
	/// </summary>
	private UiItemGameLvUp mLvUp;

	/// <summary>
	/// Shows the badge of an open booth with its level and star, and hides it for a closed one.
	/// </summary>
	public void UpdateLvUp()
	{
		if (null == mLvUp)
		{
			if (!mData.status) return;
			mLvUp = PoolObj.Spawn<UiItemGameLvUp>(UIKit.GetPanel<UiGameEffect>().transform);
			mLvUp.name = name;
			TanFan.transform.SetParent(mLvUp.transform, false);
		}

		mLvUp.gameObject.SetActive(mData.status);
		mLvUp.SetLv(mData.level);
		mLvUp.SetStar(mData.star_level);
		mLvUp.SetData(mData);
	}
}
