/*
 * Holds two separate switches: the static IsOn, set through SetActive and shared by all callers,
 * and the instance's IsActive, which ActiveAudioManager can only turn on.
 */
namespace CL
{
	/// <summary>
	/// Sound effects. Nothing sounds here: it keeps whether sound is on.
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

		/// <summary>
		/// Starts true, so sound counts as on until SetActive(false) is called.
		/// </summary>
		public static bool IsOn = true;

		public bool IsActive;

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
		}

		public void StopSound(AudioType type)
		{
		}
	}
}
