// Stand-in for DOTween: Transform tweens that move their value over the duration on the frame loop.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public delegate void TweenCallback();

	public abstract class Tween
	{
		internal static readonly List<Tween> Active = new List<Tween>();

		internal object target;
		internal bool isRelative;
		internal bool isIndependentUpdate;
		internal TweenCallback onComplete;
		internal float delay;
		private readonly float duration;
		private float elapsed;
		private bool started;
		private bool killed;

		protected Tween(object target, float duration)
		{
			this.target = target;
			this.duration = duration;
			Active.Add(this);
			EngineLoop.OnFrame += Tick;
		}

		/// <summary>Reads the start value; called on the first frame, as DOTween does.</summary>
		protected abstract void Startup();

		protected abstract void Apply(float t);

		private void Tick(float deltaTime)
		{
			if (killed)
			{
				return;
			}
			if (target is UnityEngine.Object unityObject && unityObject == null)
			{
				Kill();
				return;
			}
			if (delay > 0)
			{
				delay -= isIndependentUpdate ? Time.unscaledDeltaTime : deltaTime;
				return;
			}
			if (!started)
			{
				started = true;
				Startup();
			}
			elapsed += isIndependentUpdate ? Time.unscaledDeltaTime : deltaTime;
			// t grows linearly with elapsed time and Apply uses it unchanged, with no ease;
			// DOTween applies its default ease, OutQuad, unless SetEase is called.
			float t = duration <= 0 ? 1 : Mathf.Min(elapsed / duration, 1);
			Apply(t);
			if (t >= 1)
			{
				Kill();
				onComplete?.Invoke();
			}
		}

		public void Kill()
		{
			killed = true;
			Active.Remove(this);
			EngineLoop.OnFrame -= Tick;
		}
	}

	public abstract class Tweener : Tween
	{
		protected Tweener(object target, float duration) : base(target, duration)
		{
		}
	}

	internal sealed class FloatTweener : Tweener
	{
		private readonly Func<float> getter;
		private readonly Action<float> setter;
		private readonly float endValue;
		private float from;
		private float to;

		public FloatTweener(object target, Func<float> getter, Action<float> setter, float endValue, float duration) : base(target, duration)
		{
			this.getter = getter;
			this.setter = setter;
			this.endValue = endValue;
		}

		protected override void Startup()
		{
			from = getter();
			to = isRelative ? from + endValue : endValue;
		}

		protected override void Apply(float t)
		{
			setter(from + (to - from) * t);
		}
	}

	internal sealed class ScaleTweener : Tweener
	{
		private readonly Transform transform;
		private readonly float endValue;
		private Vector3 from;
		private Vector3 to;

		public ScaleTweener(Transform transform, float endValue, float duration) : base(transform, duration)
		{
			this.transform = transform;
			this.endValue = endValue;
		}

		protected override void Startup()
		{
			from = transform.localScale;
			to = isRelative ? from + new Vector3(endValue, endValue, endValue) : new Vector3(endValue, endValue, endValue);
		}

		protected override void Apply(float t)
		{
			transform.localScale = from + (to - from) * t;
		}
	}

	public static class ShortcutExtensions
	{
		/// <summary>Stops every tween on this object's transform without completing it; returns how many were stopped.</summary>
		public static int DOKill(this Component target, bool complete = false)
		{
			int count = 0;
			foreach (Tween tween in Tween.Active.ToArray())
			{
				if (ReferenceEquals(tween.target, target))
				{
					tween.Kill();
					// With complete true this stub only fires OnComplete and leaves the value
					// where it is, while DOTween first moves the tween to its end value.
					if (complete)
					{
						tween.onComplete?.Invoke();
					}
					count++;
				}
			}
			return count;
		}

		/// <summary>
		/// snapping is ignored here, while in DOTween it rounds the moved value to whole numbers.
		/// </summary>
		public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
		{
			return new FloatTweener(target, () => target.localPosition.y, y =>
			{
				Vector3 position = target.localPosition;
				position.y = y;
				target.localPosition = position;
			}, endValue, duration);
		}

		public static Tweener DOScale(this Transform target, float endValue, float duration)
		{
			return new ScaleTweener(target, endValue, duration);
		}
	}

	public static class TweenSettingsExtensions
	{
		public static T SetRelative<T>(this T t) where T : Tween
		{
			t.isRelative = true;
			return t;
		}

		public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween
		{
			t.isIndependentUpdate = isIndependentUpdate;
			return t;
		}

		public static T SetDelay<T>(this T t, float delay) where T : Tween
		{
			t.delay = delay;
			return t;
		}

		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
		{
			t.onComplete = action;
			return t;
		}
	}
}

namespace DG.Tweening.Core
{
	internal static class NamespaceStandIn
	{
	}
}
