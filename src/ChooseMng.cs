using System.Collections.Generic;
using QFramework;
using UnityEngine;

/// <summary>
/// The points of the street where the role NPCs stop, in walking order.
/// </summary>
public class ChooseMng : MonoSingleton<ChooseMng>
{
	public static ChooseMng Ins
	{
		get { return Instance; }
	}

	public List<Transform> mLisSelPosNPC = new List<Transform>();

	/// <summary>
	/// Two points: where a role stops, and the end of the street.
	/// </summary>
	public override void OnSingletonInit()
	{
		for (int i = 0; i < 2; i++)
		{
			Transform pos = new GameObject("PosNPC" + i).transform;
			pos.SetParent(transform);
			pos.position = new Vector3(i, 0, 0);
			mLisSelPosNPC.Add(pos);
		}
	}
}
