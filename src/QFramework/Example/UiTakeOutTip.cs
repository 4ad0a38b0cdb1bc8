/*
 * Shows the takeout tip popup with a close button, an icon and a watch button, all bound in OnInit
 * to the shared VmTakeOutTip through one binding set. The panel holds no logic of its own, so what
 * the buttons do and which icon shows are up to the view model.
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
	public class UiTakeOutTipData : UIPanelData
	{
	}

	/// <summary>
	/// The takeout courier is full: watch an ad for his reward (role/open_take_away gives its kind).
	/// </summary>
	public class UiTakeOutTip : UIPanel
	{
		public const string Name = "UiTakeOutTip";

		[SerializeField] public Button BtnClose;
		[SerializeField] public AsyncSpriteLoader Icon;
		[SerializeField] public Button BtnWatch;

		private UiTakeOutTipData mPrivateData = null;
		private BindingSet<UiTakeOutTip, VmTakeOutTip> bindingSet;

		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}

		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiTakeOutTipData ?? new UiTakeOutTipData();
			bindingSet = this.CreateBindingSet<UiTakeOutTip, VmTakeOutTip>(VmCenter.GetVm<VmTakeOutTip>());
			bindingSet.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
			// The icon is set by sprite name through AsyncSpriteLoader, so the view model passes a
			// name.
			bindingSet.Bind(Icon).For(v => v.SpriteName).To(vm => vm.Icon.Value);
			bindingSet.Bind(BtnWatch).For(v => v.onClick).To(vm => vm.BtnWatch.OnBtn);
			bindingSet.Bind(BtnWatch).For(v => v.interactable).To(vm => vm.BtnWatch.Interactable.Value);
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
			// Only the data is dropped here, and through the setter the base mUIData too; the
			// serialized button and icon fields stay set.
			mData = null;
		}

		public UiTakeOutTipData Data
		{
			get { return mData; }
		}

		UiTakeOutTipData mData
		{
			get
			{
				// Returns new empty data when none is held, so Data is never null.
				return mPrivateData ?? (mPrivateData = new UiTakeOutTipData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
