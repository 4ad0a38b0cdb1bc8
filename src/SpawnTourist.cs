using System.Collections.Generic;
using CL;
using QFramework;
using QFramework.Example;
using UnityEngine;
using UnityEngine.UI;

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
	/// The tutorial's first customer walks in on the street layer (UiGameEffect), and the guide tells
	/// the player to tap customers: his first tap ends step 2 and opens step 3.
	/// </summary>
	public void GetOneOnNewHand()
	{
		MoveBase man = new GameObject("TouristNewHand").AddComponent<MoveBase>();
		man.transform.SetParent(UIKit.GetPanel<UiGameEffect>().transform);
		Button tap = man.gameObject.AddComponent<Button>();
		tap.onClick.AddListener(() =>
		{
			Destroy(tap);
			VmCenter.GetVm<VmNewGuide>().HideStep02();
			VmCenter.GetVm<VmNewGuide>().ShowStep03();
		});
		MyPool.Add(man);
		man.PlayWalk();
		VmCenter.GetVm<VmNewGuide>().ShowStep02();
	}

	private MoveBase mNpc;
	private float mNpcCool = -1;

	/// <summary>
	/// Once a second (MyTimer): when the cooling time of npc_npc has passed, the street role that
	/// DataMng.SetNPC picked (0 courier, 1 takeout, 2 tycoon, 3 scholar, 4 explorer) stops at the
	/// first point of ChooseMng with his marker on the street layer (UiGameEffect). Once his marker
	/// has sent him to the street's end he goes, and the next role is picked.
	/// </summary>
	public void UpdateNpc()
	{
		ItemNPC npc = DataMng.Instance.HomeIndex.data.npc_npc;
		if (null != mNpc)
		{
			if (mNpc.IndexWalkPos < ChooseMng.Ins.mLisSelPosNPC.Count - 1) return;
			Destroy(mNpc.gameObject);
			mNpc = null;
			DataMng.Instance.SetNPC(npc);
		}

		if (mNpcCool < 0) mNpcCool = Random.Range(npc.cooling_sec_min, npc.cooling_sec_max + 1);
		mNpcCool -= 1;
		if (mNpcCool > 0) return;
		mNpcCool = -1;

		Transform layer = UIKit.GetPanel<UiGameEffect>().transform;
		switch (DataMng.NPC.role)
		{
			case 0:
				PoolObj.Spawn<UiItemGameKuaiDi>(layer).SetMan(NewNpc<ManKuaiDi>());
				break;
			case 1:
				UiItemWaiMai waiMai = PoolObj.Spawn<UiItemWaiMai>(layer);
				waiMai.SetMan(NewNpc<ManWaiMai>());
				waiMai.SetUi();
				waiMai.StartLeaveAfterLeave();
				break;
			case 2:
				PoolObj.Spawn<UiItemGameTuHao>(layer).SetMan(NewNpc<ManTuHao>());
				break;
			case 3:
				PoolObj.Spawn<UiItemGameXueZhe>(layer).SetMan(NewNpc<ManXueZhe>());
				break;
			case 4:
				PoolObj.Spawn<UiItemGameTanXian>(layer).SetMan(NewNpc<ManTanXian>());
				break;
		}
	}

	private T NewNpc<T>() where T : MoveBase
	{
		T man = new GameObject(typeof(T).Name).AddComponent<T>();
		man.transform.SetParent(transform);
		man.transform.position = ChooseMng.Ins.mLisSelPosNPC[0].position;
		man.TimeWait = DataMng.NPC.waiting_sec;
		mNpc = man;
		return man;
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
