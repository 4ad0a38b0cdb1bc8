using System.Collections.Generic;
using QFramework;
using QFramework.Example;
using UnityEngine;

/// <summary>
/// Brings tourists onto the street and keeps them in MyPool.
/// </summary>
public class SpawnTourist : MonoSingleton<SpawnTourist>
{
	public static SpawnTourist Ins
	{
		get { return Instance; }
	}

	public TouristPool MyPool = new TouristPool();

	/// <summary>
	/// The tutorial's first customer walks in, and the guide tells the player to tap customers.
	/// </summary>
	public void GetOneOnNewHand()
	{
		MoveBase man = new GameObject("TouristNewHand").AddComponent<MoveBase>();
		man.transform.SetParent(transform);
		MyPool.Add(man);
		man.PlayWalk();
		VmCenter.GetVm<VmNewGuide>().ShowStep02();
	}
}

/// <summary>
/// The tourists on the street.
/// </summary>
public class TouristPool
{
	private readonly List<MoveBase> mList = new List<MoveBase>();

	public void Add(MoveBase man)
	{
		mList.Add(man);
	}

	/// <summary>
	/// A tourist of type T that is out and walking, or null when there is none.
	/// </summary>
	public T GetOneOnWalk<T>() where T : MoveBase
	{
		foreach (MoveBase man in mList)
		{
			T one = man as T;
			if (null != one && one.gameObject.activeSelf && one.IsWalk)
			{
				return one;
			}
		}

		return null;
	}
}
