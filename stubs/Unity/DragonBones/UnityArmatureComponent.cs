// Stand-in for DragonBones' Unity armature: plays a named animation that completes after a short clip time and fires its listeners.
using System.Collections.Generic;
using UnityEngine;

namespace DragonBones
{
	public delegate void ListenerDelegate<T>(string type, T eventObject);

	public class EventObject
	{
		public const string COMPLETE = "complete";

		public string type;
		public string animationName;
	}

	public class Animation
	{
		/// <summary>Length of every clip here, in seconds at timeScale 1.</summary>
		internal const float ClipLength = 1f;

		public float timeScale = 1f;

		internal string playing;
		internal int playTimes;
		internal float time;

		public void Play(string animationName = null, int playTimes = -1)
		{
			playing = animationName;
			this.playTimes = playTimes < 0 ? 1 : playTimes;
			time = 0f;
		}
	}

	public class UnityArmatureComponent : MonoBehaviour
	{
		private readonly Dictionary<string, ListenerDelegate<EventObject>> mListeners = new Dictionary<string, ListenerDelegate<EventObject>>();

		public Animation animation { get; } = new Animation();

		/// <summary>Adds a listener for an event type; the same delegate is added once.</summary>
		public void AddEventListener(string type, ListenerDelegate<EventObject> listener)
		{
			mListeners.TryGetValue(type, out ListenerDelegate<EventObject> listeners);
			if (listeners != null && System.Array.IndexOf(listeners.GetInvocationList(), listener) >= 0)
			{
				return;
			}
			mListeners[type] = listeners + listener;
		}

		private void Update()
		{
			Animation anim = animation;
			if (anim.playing == null || anim.playTimes == 0)
			{
				return;
			}
			anim.time += Time.deltaTime * anim.timeScale;
			if (anim.time < Animation.ClipLength * anim.playTimes)
			{
				return;
			}
			string name = anim.playing;
			anim.playing = null;
			if (mListeners.TryGetValue(EventObject.COMPLETE, out ListenerDelegate<EventObject> listeners) && listeners != null)
			{
				listeners(EventObject.COMPLETE, new EventObject { type = EventObject.COMPLETE, animationName = name });
			}
		}
	}
}
