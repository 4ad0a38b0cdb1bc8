/*
 * Panel for the system notice. On init it binds the title, the content and the close button's
 * click and interactable state to VmAnnounce, so the panel only shows what the view model holds.
 * Its other lifecycle hooks are empty.
 */
using UnityEngine;
using UnityEngine.UI;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;

namespace QFramework.Example
{
	public class UiAnnounceData : UIPanelData
	{
	}

	/// <summary>
	/// System notice dialog, bound to VmAnnounce.
	/// </summary>
	public class UiAnnounce : UIPanel
	{
		public const string Name = "UiAnnounce";

		[SerializeField] public Text TxtTitle;
		[SerializeField] public Text TxtContent;
		[SerializeField] public Button BtnClose;

		private UiAnnounceData mPrivateData = null;
		private BindingSet<UiAnnounce, VmAnnounce> bindingSet;

		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}

		protected override void OnInit(IUIData uiData = null)
		{
			// A panel opened without data, or with data of another type, gets a fresh
			// UiAnnounceData.
			mData = uiData as UiAnnounceData ?? new UiAnnounceData();
			bindingSet = this.CreateBindingSet<UiAnnounce, VmAnnounce>(VmCenter.GetVm<VmAnnounce>());
			bindingSet.Bind(TxtTitle).For(v => v.text).To(vm => vm.TxtTitle.Value);
			bindingSet.Bind(TxtContent).For(v => v.text).To(vm => vm.TxtContent.Value);
			bindingSet.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
			bindingSet.Bind(BtnClose).For(v => v.interactable).To(vm => vm.BtnClose.Interactable.Value);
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
			TxtTitle = null;
			TxtContent = null;
			BtnClose = null;
			mData = null;
		}

		public UiAnnounceData Data
		{
			get { return mData; }
		}

		UiAnnounceData mData
		{
			// Created on first read, so Data never returns null, even after ClearUIComponents sets
			// it to null.
			get { return mPrivateData ?? (mPrivateData = new UiAnnounceData()); }
			set
			{
				// Writes the base mUIData too, so the base panel and this typed field hold the
				// same object.
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
