/*
 * Shows the takeout reward popup with an icon, an amount text, and close and get buttons, all
 * bound in OnInit to the shared VmTakeoutGet. Every hook besides OnInit is empty, so what Get and
 * close do, and when the panel hides, are set by the view model's commands.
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
	public class UiTakeoutGetData : UIPanelData
	{
	}

	/// <summary>
	/// The takeout reward just won; Get flies it home.
	/// </summary>
	public class UiTakeoutGet : UIPanel
	{
		public const string Name = "UiTakeoutGet";

		[SerializeField] public Button BtnClose;
		[SerializeField] public AsyncSpriteLoader Icon;
		[SerializeField] public Text TxtGetNum;
		[SerializeField] public Button BtnGet;

		private UiTakeoutGetData mPrivateData = null;
		private BindingSet<UiTakeoutGet, VmTakeoutGet> bindingSet;

		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}

		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiTakeoutGetData ?? new UiTakeoutGetData();
			bindingSet = this.CreateBindingSet<UiTakeoutGet, VmTakeoutGet>(VmCenter.GetVm<VmTakeoutGet>());
			bindingSet.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
			bindingSet.Bind(Icon).For(v => v.SpriteName).To(vm => vm.Icon.Value);
			// TxtGetNum arrives as text, so any number formatting happens in the view model.
			bindingSet.Bind(TxtGetNum).For(v => v.text).To(vm => vm.TxtGetNum.Value);
			bindingSet.Bind(BtnGet).For(v => v.onClick).To(vm => vm.BtnGet.OnBtn);
			// BtnGet's click and enabled state both come from the view model's button, which lets
			// the view model stop further taps.
			bindingSet.Bind(BtnGet).For(v => v.interactable).To(vm => vm.BtnGet.Interactable.Value);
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
			// Clears the data and, through the setter, the base mUIData; the component references
			// stay as they are.
			mData = null;
		}

		public UiTakeoutGetData Data
		{
			get { return mData; }
		}

		UiTakeoutGetData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiTakeoutGetData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
