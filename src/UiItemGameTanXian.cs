/*
 * Clickable marker over a waiting ManTanXian character. SetMan stores it, clears IsClick and
 * schedules LeaveAfterLeave after TimeWait. If no click came by then, or when an EventEndTanXian
 * arrives, the character walks to the next point in mLisSelPosNPC and this marker returns to the
 * pool.
 */
using UnityEngine;
using UnityEngine.UI;
using QFramework;
using QFramework.Example;
using CL;
using DG.Tweening;


	// Generate Id:21e2c8ba-2ac4-4ff8-9ef4-acb7fdf93125
	public class UiItemGameTanXian:PoolObj
	{
		public Button BtnClick;
		
		private ManTanXian mMan;
		private bool IsClick;
		
		protected override void Start()
		{
			TypeEventSystem.Register<EventEndTanXian>(OnEventEndTanXian);
			
			BtnClick.onClick.AddListener(() =>
			{
				MonoSingleton<CtrlCamera>.Instance.PosOld = Vector3.zero;
				// There is no enable guard here, so each click reopens the explore view.
				IsClick = true;
				Singleton<UiCenter>.Instance.ShowExlporeView();
			});
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();
			TypeEventSystem.UnRegister<EventEndTanXian>(OnEventEndTanXian);
		}
		
		public void SetMan(ManTanXian man)
		{
			mMan = man;
			IsClick = false;
			Invoke(nameof(LeaveAfterLeave),mMan.TimeWait);
		}
		
		private void OnEventEndTanXian(EventEndTanXian e)
		{
			mMan.PlayWalk();
			mMan.SetNextPos(ChooseMng.Ins.mLisSelPosNPC[mMan.IndexWalkPos + 1]);
			Restore();
		}
		
		private void LeaveAfterLeave()
		{
			if(IsClick)
				return;
			OnEventEndTanXian(new EventEndTanXian());
		}
	}
