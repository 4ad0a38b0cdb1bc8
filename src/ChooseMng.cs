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
}
