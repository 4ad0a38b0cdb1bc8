/*
 * Result dialog of the channel upgrade request, bound to VmApplyChannel. The tip text, the close
 * button's click and the OK button's click and interactable state all come from the view model;
 * the panel's lifecycle hooks add nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using QFramework;
using CL;
using TMPro;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;

namespace QFramework.Example
{
	public class UiApplyChannelData : UIPanelData
	{
	}

	/// <summary>
	/// Result of the channel upgrade request (WebCenter.AsyncApplyChannel): waiting, done or failed.
	/// </summary>
	public class UiApplyChannel : UIPanel
	{
		public const string Name = "UiApplyChannel";

		[SerializeField] public Button BtnClose;
		[SerializeField] public Text TxtTip;
		[SerializeField] public Button BtnOK;

		private UiApplyChannelData mPrivateData = null;
		private BindingSet<UiApplyChannel, VmApplyChannel> bindingSet;

		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}

		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiApplyChannelData ?? new UiApplyChannelData();
			// The binding set is built once here, so every later showing of the panel reuses these
			// bindings.
			bindingSet = this.CreateBindingSet<UiApplyChannel, VmApplyChannel>(VmCenter.GetVm<VmApplyChannel>());
			bindingSet.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
			bindingSet.Bind(TxtTip).For(v => v.text).To(vm => vm.TxtTip.Value);
			bindingSet.Bind(BtnOK).For(v => v.onClick).To(vm => vm.BtnOK.OnBtn);
			// Only BtnOK's interactable state is bound; BtnClose stays clickable whatever the view
			// model holds.
			bindingSet.Bind(BtnOK).For(v => v.interactable).To(vm => vm.BtnOK.Interactable.Value);
			bindingSet.Build();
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
			// Unlike the other panels, only the data is cleared here; the three widget fields keep
			// their references.
			mData = null;
		}

		public UiApplyChannelData Data
		{
			get { return mData; }
		}

		UiApplyChannelData mData
		{
			get
			{
				// Created on first read, so Data never returns null.
				return mPrivateData ?? (mPrivateData = new UiApplyChannelData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
