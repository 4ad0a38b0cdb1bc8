using DG.Tweening;
using UnityEngine;
using Loxodon.Framework.Contexts;
using QFramework.Example;
using UnityEngine.UI;
using DragonBones;

namespace QFramework.Example
{
	public class UiItemFlyTxt : CL.PoolObj
	{
		public Text mText;
		public UnityArmatureComponent Dragon;
		
		private ListenerDelegate<EventObject> dbDelegate;
		
		private Vector3 Pos;

		/// <summary>
		/// The listener delegate is built once, so every Fly registers the same instance.
		/// </summary>
		protected override void Awake()
		{
			Pos = mText.transform.localPosition;
			dbDelegate = new ListenerDelegate<EventObject>(OnAnimationEventHandler);
		}

		public void Fly(string txt)
		{
			mText.text = "+ " + txt;
			Dragon.AddEventListener(EventObject.COMPLETE, dbDelegate);
			// Dividing by Time.timeScale keeps real-time speed: a timeScale of 0.5 plays the
			// animation at 2x.
			Dragon.animation.timeScale = 1 / Time.timeScale;
			Dragon.animation.Play("zd", 1);
			// 使用 SetUpdate(true) 可以在 timeScale=0 的情况下继续动画
			mText.transform.DOLocalMoveY(mText.transform.localPosition.y+100, 0.5f).SetUpdate(true);
		}
		
		/// <summary>
		/// When the animation completes, the text tween is stopped, the text goes back to its start
		/// and the object is restored.
		/// </summary>
		void OnAnimationEventHandler(string type, EventObject eventObject)
		{
			mText.transform.DOKill();
			mText.transform.localPosition = Pos;
			Restore();
		}
	}
}
