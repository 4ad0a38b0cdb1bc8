using System;
using CL;

namespace QFramework
{
	/// <summary>
	/// Anything whose clickable state can be switched back on after its work is done.
	/// </summary>
	public interface IBtn
	{
		void SetEnable(bool enable = true);
	}

	/// <summary>
	/// A button's view model. OnBtn is bound to Button.onClick: it turns the button off so that it
	/// cannot be pressed twice, plays the click sound and calls DelOnBtn. The handler turns it back on
	/// with SetEnable(true) when its work is done.
	/// </summary>
	public class VmBtn : IBtn
	{
		public Action DelOnBtn;
		public VmBool Interactable = new VmBool(true);
		public VmBool active = new VmBool(true);
		public bool isPlaySound = true;

		public virtual void OnBtn()
		{
			SetEnable(false);
			if (isPlaySound)
			{
				AudioManager.Ins.PlaySound(AudioManager.AudioType.BtnClick);
			}

			DelOnBtn?.Invoke();
		}

		public void SetEnable(bool enable = true)
		{
			Interactable.Value = enable;
		}
	}

	/// <summary>
	/// A button whose clickable state the code sets itself (the hold and release buttons of the main
	/// screen, the get-coin states): a press does not turn it off.
	/// </summary>
	public class VmAdjustBtn : VmBtn
	{
		public override void OnBtn()
		{
			if (isPlaySound)
			{
				AudioManager.Ins.PlaySound(AudioManager.AudioType.BtnClick);
			}

			DelOnBtn?.Invoke();
		}
	}

	/// <summary>
	/// A button handed to the dialog it opens, which turns it back on.
	/// </summary>
	public class VmBtnOpenCollider : VmBtn
	{
	}
}
