/*
 * Panel with no serialized fields, no bindings and empty lifecycle hooks. OnInit keeps the
 * UiLoadingData passed in or makes an empty one, and ClearUIComponents drops it.
 */
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
	public class UiLoadingData : UIPanelData
	{
	}

	/// <summary>
	/// The first screen, opened by the launcher and hidden by PdMain.
	/// </summary>
	public class UiLoading : UIPanel
	{
		public const string Name = "UiLoading";


		private UiLoadingData mPrivateData = null;

		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}

		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiLoadingData ?? new UiLoadingData();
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

		public UiLoadingData Data
		{
			get { return mData; }
		}

		UiLoadingData mData
		{
			// The getter recreates an empty data object after the field is nulled, so Data never
			// returns null; the setter mirrors the value into the base mUIData.
			get { return mPrivateData ?? (mPrivateData = new UiLoadingData()); }
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
