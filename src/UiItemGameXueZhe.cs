/*
 * Clickable marker over a waiting ManXueZhe character that opens the question view. SetMan stores
 * the character and schedules LeaveAfterLeave after TimeWait. If there was no click by then, or
 * when an EventEndQuestion arrives, the character walks to its next point and this marker is
 * returned to the pool.
 */
using UnityEngine;
using UnityEngine.UI;
using QFramework;
using CL;
using DG.Tweening;

	// Generate Id:4d3ef397-3f99-48e1-843a-eee3d7a350ef
	public class UiItemGameXueZhe:PoolObj
	{
		
		private ManXueZhe mMan;
		public Button BtnClick;
		private bool IsClick;

		protected override void Start()
		{
			TypeEventSystem.Register<EventEndQuestion>(OnEventEndQuestion);
			
			
			BtnClick.onClick.AddListener(() =>
			{
				MonoSingleton<CtrlCamera>.Instance.PosOld = Vector3.zero;
				IsClick = true;
				Singleton<UiCenter>.Instance.ShowQuestion();
			});
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();
			TypeEventSystem.UnRegister<EventEndQuestion>(OnEventEndQuestion);
		}
		
		private void OnEventEndQuestion(EventEndQuestion e)
		{
			mMan.PlayWalk();
			mMan.SetNextPos(ChooseMng.Ins.mLisSelPosNPC[mMan.IndexWalkPos + 1]);
			Restore();
		}
		public void SetMan(ManXueZhe man)
		{
			mMan = man;
			IsClick = false;
			// IsClick is cleared here, so an earlier click does not stop this new timeout.
			Invoke(nameof(LeaveAfterLeave),mMan.TimeWait);
		}

		
		private void LeaveAfterLeave()
		{
			if(IsClick)
				return;
			OnEventEndQuestion(new EventEndQuestion());
		}
	}
