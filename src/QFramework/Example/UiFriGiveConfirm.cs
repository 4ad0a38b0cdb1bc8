/*
 * Confirmation popup panel that keeps serialized references to a title, close button, head icon,
 * user name, user ID, amount text and a set button, but wires no behaviour to any of them. Its
 * lifecycle overrides are empty except OnInit, which stores the panel data.
 */
using UnityEngine;
using UnityEngine.UI;
using CL;
using DG.Tweening;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using Newtonsoft.Json;
using QFramework.Example;
using TMPro;

namespace QFramework.Example
{
	public class UiFriGiveConfirmData : UIPanelData
	{
		
	}
	public class UiFriGiveConfirm : UIPanel
	{
		public const string Name = "UiFriGiveConfirm";

		[SerializeField]
		public TextMeshProUGUI TxtTitle;
		[SerializeField]
		public Button BtnClose;
		[SerializeField]
		public AsyncSpriteLoader HeadIcon;
		[SerializeField]
		public Text TxtUserName;
		[SerializeField]
		public Text TxtUserId;
		[SerializeField]
		public Text TxtGiveNum;
		[SerializeField]
		public Button BtnSet;

		private UiFriGiveConfirmData mPrivateData = null;
		protected override void ProcessMsg (int eventId, QMsg msg)
		{
		}
		protected override void OnInit(IUIData uiData = null)
		{
			// Falls back to a fresh data object when the caller passes null or another IUIData
			// type, so Data is never null after init.
			mData = uiData as UiFriGiveConfirmData ?? new UiFriGiveConfirmData();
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
			TxtTitle = null;
			BtnClose = null;
			HeadIcon = null;
			TxtUserName = null;
			TxtUserId = null;
			TxtGiveNum = null;
			BtnSet = null;
			mData = null;
		}

		public UiFriGiveConfirmData Data
		{
			get
			{
				return mData;
			}
		}

		private UiFriGiveConfirmData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiFriGiveConfirmData());
			}
			set
			{
				// Writes the base-class mUIData as well, so the two references stay in step.
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
