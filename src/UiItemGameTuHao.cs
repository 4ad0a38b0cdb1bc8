/*
 * Clickable marker over a waiting ManTuHao character. SetMan stores it and schedules
 * LeaveAfterLeave after TimeWait, which ends the visit unless the marker was clicked. An
 * EventEndTuHao ends it too, sending the character to its next point and returning this marker to
 * the pool.
 */
using UnityEngine;
using UnityEngine.UI;
using QFramework;
using CL;
using DG.Tweening;

	// Generate Id:87b792c9-2ff2-4ec2-8b74-81fd05b6eb19
	public class UiItemGameTuHao:PoolObj
	{
		public Button BtnClick;
		
		private ManTuHao mMan;
		private bool IsClick;

		protected override void Start()
		{
			TypeEventSystem.Register<EventEndTuHao>(OnEventEndTuHao);
			
			BtnClick.onClick.AddListener(() =>
			{
				MonoSingleton<CtrlCamera>.Instance.PosOld = Vector3.zero;
				IsClick = true;
				Singleton<WebCenter>.Instance.ShowMillionaire();
				// The character idles while the view is open; PlayWalk in the end handler starts
				// it moving again.
				mMan.PlayIdle();
			});
		}
		
		protected override void OnDestroy()
		{
			base.OnDestroy();
			TypeEventSystem.UnRegister<EventEndTuHao>(OnEventEndTuHao);
		}

		public void SetMan(ManTuHao man)
		{
			mMan = man;
			IsClick = false;
			Invoke(nameof(LeaveAfterLeave),mMan.TimeWait);
		}
		
		private void OnEventEndTuHao(EventEndTuHao e)
		{
			mMan.PlayWalk();
			mMan.SetNextPos(ChooseMng.Ins.mLisSelPosNPC[mMan.IndexWalkPos + 1]);
			Restore();
		}
		
		private void LeaveAfterLeave()
		{
			if(IsClick)
				return;
			OnEventEndTuHao(new EventEndTuHao());
		}

	}
