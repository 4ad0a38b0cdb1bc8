/*
 * Speech bubble that follows a walking MoveBase from the tourist pool. GetOne takes a walker and
 * returns the bubble to the pool at once if there is none. Otherwise it sets a random customertalk
 * line and schedules Restore after a delay of 5000, while FixedUpdate keeps the bubble above the
 * walker.
 */
using UnityEngine;
using UnityEngine.UI;
using QFramework;
using System;
using CL;
using DG.Tweening;

	// Generate Id:279740ee-8e7c-44a1-bf2c-306adf8f71e5
	public class UiItemGameTalkOnAi:PoolObj
	{
		public Text TxtTips;
		private MoveBase Man;

		protected override void Awake() {
			base.Awake();
		}
		
		public void SetTxt()
		{
			// Random.Range with int bounds excludes the upper bound, so the index stays below
			// customertalk.Length.
			var index = UnityEngine.Random.Range(0, DataMng.mGlobalParams.data.customertalk.Length);
			TxtTips.text = DataMng.mGlobalParams.data.customertalk[index];
		}
		
		public void GetOne()
		{
			Man = SpawnTourist.Ins.MyPool.GetOneOnWalk<MoveBase>();
			if (null == Man)
			{
				Restore();
				return;
			}

			SetTxt();
			
			MonoSingleton<TimeUtil>.Instance.AddSchedule(() =>
			{
				Restore();
			}, 5000);
		}

		protected override void FixedUpdate()
		{
			if (null == Man)
				return;

			Vector3 manPos = Camera.main.WorldToScreenPoint(Man.transform.position);
			Vector2 pos;
			// The walker's screen point is turned into local coordinates of UIRoot.Bg through the
			// UI camera, then raised 250 units so the bubble sits above the walker.
			RectTransformUtility.ScreenPointToLocalPointInRectangle(UIRoot.Instance.Bg, manPos, UIRoot.Instance.UICamera, out pos);
			pos.y += 250f;
			transform.localPosition = pos;
		}
	}
