using System.Collections.Generic;

namespace CL
{
	/// <summary>
	/// Sound effects. Nothing sounds here: it keeps whether sound is on and records, in order, each
	/// sound that plays (none while sound is off) or is asked to stop.
	/// </summary>
	public class AudioManager : MonoSingleton<AudioManager>
	{
		public enum AudioType
		{
			BooothStartUp,
			BoothLevelUp,
			BtnClick,
			EffectShopBuy,
			GetDiamond,
			GetReward,
			SpeedUpEnd,
			SpeedUpStart
		}

		public static AudioManager Ins
		{
			get { return Instance; }
		}

		public static bool IsOn = true;

		public bool IsActive;
		public readonly List<AudioType> Played = new List<AudioType>();
		public readonly List<AudioType> Stopped = new List<AudioType>();

		public static void SetActive(bool on)
		{
			IsOn = on;
		}

		public void ActiveAudioManager()
		{
			IsActive = true;
		}

		public void PlaySound(AudioType type, float volume = 1, bool loop = false)
		{
			if (!IsOn) return;
			Played.Add(type);
		}

		public void StopSound(AudioType type)
		{
			Stopped.Add(type);
		}
	}
}
