/*
 * Builds a sell confirm dialog whose title, icon sprite name, tip text and the OK and close
 * buttons' commands and enabled state all come from the shared VmSellConfirm. OnInit binds each
 * control one way in a single set, and the other lifecycle hooks do nothing, so whatever fills the
 * view model decides what the dialog shows.
 */
using CL;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
	public class UiSellTipData : UIPanelData
	{
	}

	/// <summary>
	/// Sell confirm dialog bound to the shared VmSellConfirm.
	/// </summary>
	public class UiSellTip : UIPanel
	{
		public const string Name = "UiSellTip";

		[SerializeField] public TextMeshProUGUI TxtTitle;
		[SerializeField] public AsyncSpriteLoader Icon;
		[SerializeField] public Text TxtTips;
		[SerializeField] public Button BtnOK;
		[SerializeField] public Button BtnClose;

		private UiSellTipData mPrivateData;
		BindingSet<UiSellTip, VmSellConfirm> bindingSet;

		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}

		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiSellTipData ?? new UiSellTipData();
			// The view model is fetched from VmCenter rather than created here, and its values and
			// commands drive every bound control.
			bindingSet = this.CreateBindingSet<UiSellTip, VmSellConfirm>(VmCenter.GetVm<VmSellConfirm>());
			bindingSet.Bind(TxtTitle).For(v => v.text).To(vm => vm.TxtTitle.Value);
			// Icon is an AsyncSpriteLoader bound through SpriteName, so the view model supplies a
			// sprite name, not a sprite.
			bindingSet.Bind(Icon).For(v => v.SpriteName).To(vm => vm.Icon.Value);
			bindingSet.Bind(TxtTips).For(v => v.text).To(vm => vm.TxtTips.Value);
			bindingSet.Bind(BtnOK).For(v => v.interactable).To(vm => vm.BtnOK.Interactable.Value);
			bindingSet.Bind(BtnOK).For(v => v.onClick).To(vm => vm.BtnOK.OnBtn);
			bindingSet.Bind(BtnClose).For(v => v.interactable).To(vm => vm.BtnClose.Interactable.Value);
			bindingSet.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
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
			Icon = null;
			TxtTips = null;
			BtnOK = null;
			BtnClose = null;
			// Setting mData to null clears both the base mUIData and the private copy, and the
			// next Data read makes a fresh empty UiSellTipData.
			mData = null;
		}

		public UiSellTipData Data
		{
			get { return mData; }
		}

		UiSellTipData mData
		{
			get { return mPrivateData ?? (mPrivateData = new UiSellTipData()); }
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
