using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The takeout customer: each tap adds one food to the order; with the order done he walks to the
/// end of the street.
/// </summary>
public class ManWaiMai : MoveBase
{
	public int NumFoodCur;
	/// <summary>
	/// Foods an order holds (a value of the prefab).
	/// </summary>
	public int NumFoodMax = 3;

	/// <summary>
	/// A tap on his order: he stands while it is filled.
	/// </summary>
	public void PlayClick()
	{
		PlayIdle();
	}

	public void SetToEnd()
	{
		List<Transform> list = ChooseMng.Ins.mLisSelPosNPC;
		IndexWalkPos = list.Count - 2;
		SetNextPos(list[list.Count - 1]);
		PlayWalk();
	}
}
