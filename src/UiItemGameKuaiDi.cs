/*
 * Clickable marker over a waiting ManKuaiDi character. SetMan stores the character, resets the
 * flags and schedules LeaveAfterLeave after TimeWait. If no click came by then, or when an
 * EventEndKuaiDi arrives, the character walks to its next point and the marker returns to the
 * pool.
 */
using UnityEngine;
using UnityEngine.UI;
using QFramework;
using CL;
using DG.Tweening;


	// Generate Id:0ae07cd0-aaaa-456c-8505-80e27409e4c4
	public class UiItemGameKuaiDi:PoolObj
	{
		public Button BtnClick;
		
		private ManKuaiDi mMan;
		private bool IsEnable = true;
		private bool IsClick;

		protected override void Start()
		{
			TypeEventSystem.Register<EventEndKuaiDi>(OnEventEndKuaiDi);
			
			BtnClick.onClick.AddListener(() =>
			{
				MonoSingleton<CtrlCamera>.Instance.PosOld = Vector3.zero;
				// Only the first click after SetMan opens the EMS view; later clicks are ignored
				// until SetMan sets IsEnable again.
				if (!IsEnable) return;
				IsEnable = false;
				IsClick = true;
				Singleton<UiCenter>.Instance.ShowEMSView();
			});
		}

		protected override void OnDestroy()
		{
			TypeEventSystem.UnRegister<EventEndKuaiDi>(OnEventEndKuaiDi);
			base.OnDestroy();
		}
		
		public void SetMan(ManKuaiDi man)
		{
			mMan = man;
			IsClick = false;
			IsEnable = true;
			Invoke(nameof(LeaveAfterLeave),mMan.TimeWait);
		}
		
		private void LeaveAfterLeave()
		{
			if(IsClick)
				return;
			OnEventEndKuaiDi(new EventEndKuaiDi());
		}
		
		private void OnEventEndKuaiDi(EventEndKuaiDi e)
		{
			mMan.PlayWalk();
			mMan.SetNextPos(ChooseMng.Ins.mLisSelPosNPC[mMan.IndexWalkPos + 1]);
			Restore();
		}
	}
