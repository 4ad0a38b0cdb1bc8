/*
 * Logic half of UiDiamondsInvite: it declares the empty data class and stores the data passed on
 * init, while every other lifecycle hook and the message handler are empty.
 */
using UnityEngine;
using UnityEngine.UI;
using CL;
using DG.Tweening;
using QFramework;
using UnityEngine.Networking;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using Loxodon.Framework.Binding.Contexts;
using Loxodon.Framework.Commands;
using UnityEngine.Events;
using Loxodon.Framework.Localizations;
using Loxodon.Framework.Localizations.Enums;
using Loxodon.Log;
using UnityEngine.EventSystems;

namespace QFramework.Example
{
	public class UiDiamondsInviteData : UIPanelData
	{
	}

	public partial class UiDiamondsInvite : UIPanel
	{
		
		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}
		

		protected override void OnInit(IUIData uiData = null)
		{
			// A null or wrongly typed argument falls back to a new empty object, so Data is never
			// null after init.
			mData = uiData as UiDiamondsInviteData ?? new UiDiamondsInviteData();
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
		
	}
}
