/*
 * Panel with no serialized fields and empty lifecycle hooks. Its only state is a UiGameEffectData:
 * OnInit keeps the one passed in or makes an empty one, and ClearUIComponents drops it.
 */
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
	/// <summary>
	/// Background layer for the street's effects, opened under the main screen by PdMain.
	/// </summary>
	public class UiGameEffect : UIPanel
	{
		public const string Name = "UiGameEffect";


		private UiGameEffectData mPrivateData = null;

		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}

		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiGameEffectData ?? new UiGameEffectData();
		}

		protected override void OnOpen(IUIData uiData = null)
		{
		}

		protected override void OnShow()
		{
		}

		protected override void OnHide()
		{
		}

		protected override void OnClose()
		{
		}

		protected override void ClearUIComponents()
		{
			mData = null;
		}

		public UiGameEffectData Data
		{
			get { return mData; }
		}

		/// <summary>
		/// Never yields null, because a nulled field gets a fresh empty data object on the next
		/// read; the setter also writes the base mUIData so both stay in step.
		/// </summary>
		UiGameEffectData mData
		{
			get { return mPrivateData ?? (mPrivateData = new UiGameEffectData()); }
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
