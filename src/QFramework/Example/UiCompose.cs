/*
 * Dialog with a left and a right icon and name, a tip text, a title, and close and confirm
 * buttons, bound to VmCompose through bsCompose. The view model supplies every text and both
 * sprite names, and it handles both button clicks. Only BtnConfirm's interactable state is bound.
 * OnInit does all the wiring; the other lifecycle hooks are empty.
 */
using CL;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
	public class UiComposeData : UIPanelData
	{
	}

	/// <summary>
	/// Decompose dialog, bound to the shared VmCompose; same widgets as UiCompStaple.
	/// </summary>
	public class UiCompose : UIPanel
	{
		BindingSet<UiCompose, VmCompose> bsCompose;
		public const string Name = "UiCompose";

		[SerializeField] public TextMeshProUGUI TxtTitle;
		[SerializeField] public Button BtnClose;
		[SerializeField] public AsyncSpriteLoader IconLeft;
		[SerializeField] public Text TxtLeftName;
		[SerializeField] public Text TxtTips;
		[SerializeField] public Button BtnConfirm;
		[SerializeField] public AsyncSpriteLoader IconRight;
		[SerializeField] public Text TxtRightName;

		private UiComposeData mPrivateData = null;

		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}

		protected override void OnInit(IUIData uiData = null)
		{
			// A null or mistyped uiData becomes a new empty UiComposeData.
			mData = uiData as UiComposeData ?? new UiComposeData();
			bsCompose = this.CreateBindingSet<UiCompose, VmCompose>(VmCenter.GetVm<VmCompose>());
			bsCompose.Bind(TxtTitle).For(v => v.text).To(vm => vm.TxtTitle.Value);
			// The icons get sprite names only; the two AsyncSpriteLoader components are given
			// nothing else here.
			bsCompose.Bind(IconLeft).For(v => v.SpriteName).To(vm => vm.IconLeft.Value);
			bsCompose.Bind(IconRight).For(v => v.SpriteName).To(vm => vm.IconRight.Value);
			bsCompose.Bind(TxtLeftName).For(v => v.text).To(vm => vm.TxtLeftName.Value);
			bsCompose.Bind(TxtRightName).For(v => v.text).To(vm => vm.TxtRightName.Value);
			bsCompose.Bind(TxtTips).For(v => v.text).To(vm => vm.TxtTips.Value);
			// BtnClose gets only a click binding, so nothing here changes whether it can be
			// pressed.
			bsCompose.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
			bsCompose.Bind(BtnConfirm).For(v => v.onClick).To(vm => vm.BtnConfirm.OnBtn);
			// BtnConfirm's interactable flag follows the view model, which can block confirming.
			bsCompose.Bind(BtnConfirm).For(v => v.interactable).To(vm => vm.BtnConfirm.Interactable.Value);
			// Build comes after all nine bindings.
			bsCompose.Build();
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
			IconLeft = null;
			TxtLeftName = null;
			TxtTips = null;
			BtnConfirm = null;
			IconRight = null;
			TxtRightName = null;
			// Nulling mData also nulls mUIData through the setter.
			mData = null;
		}

		public UiComposeData Data
		{
			get { return mData; }
		}

		UiComposeData mData
		{
			get { return mPrivateData ?? (mPrivateData = new UiComposeData()); }
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
