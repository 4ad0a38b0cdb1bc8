/*
 * Declares an empty data type for the effect-compose panel and the panel itself, a view bound
 * one-way to the shared VmCompStapleEff from VmCenter. OnInit records the panel data and registers
 * bindings for the title, both item sprites and names, the tips, and the close and confirm
 * buttons. It then builds them all in one step. Unlike the regular compose panel, this one has no
 * effect button.
 */
using CL;
using GameFramework;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
	/// <summary>
	/// Declares no members; OnInit casts incoming panel data to this type and falls back to a new
	/// instance.
	/// </summary>
	public class UiCompStapleEffData : UIPanelData
	{
	}
	public class UiCompStapleEff : UIPanel
	{
		BindingSet<UiCompStapleEff, VmCompStapleEff> bsStapleEff;
		public const string Name = "UiCompStapleEff";

		[SerializeField] public TextMeshProUGUI TxtTitle;
		[SerializeField] public Button BtnClose;
		[SerializeField] public AsyncSpriteLoader IconLeft;
		[SerializeField] public Text TxtLeftName;
		[SerializeField] public Text TxtTips;
		[SerializeField] public AsyncSpriteLoader IconRight;
		[SerializeField] public Text TxtRightName;
		[SerializeField] public Text TxtLeftTip;
		[SerializeField] public Text TxtRightTip;
		[SerializeField] public Button BtnConfirm;
		[SerializeField] public TextMeshProUGUI TxtBtn;

		private UiCompStapleEffData mPrivateData = null;
		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}

		protected override void OnInit(IUIData uiData = null)
		{
			// A null or differently typed uiData is replaced by a new instance, keeping Data
			// non-null.
			mData = uiData as UiCompStapleEffData ?? new UiCompStapleEffData();

			// The view model is the shared VmCenter instance, the same one VmCompStaple fills
			// before pushing this panel. Nothing below reaches the widgets until Build runs.
			bsStapleEff = this.CreateBindingSet<UiCompStapleEff, VmCompStapleEff>(VmCenter.GetVm<VmCompStapleEff>());
			bsStapleEff.Bind(TxtTitle).For(v => v.text).To(vm => vm.TxtTitle.Value);

			bsStapleEff.Bind(IconLeft).For(v => v.SpriteName).To(vm => vm.IconLeft.Value);
			bsStapleEff.Bind(IconRight).For(v => v.SpriteName).To(vm => vm.IconRight.Value);

			bsStapleEff.Bind(TxtLeftName).For(v => v.text).To(vm => vm.TxtLeftName.Value);
			bsStapleEff.Bind(TxtRightName).For(v => v.text).To(vm => vm.TxtRightName.Value);
			bsStapleEff.Bind(TxtTips).For(v => v.text).To(vm => vm.TxtTips.Value);
			bsStapleEff.Bind(TxtLeftTip).For(v => v.text).To(vm => vm.TxtLeftTip.Value);
			bsStapleEff.Bind(TxtRightTip).For(v => v.text).To(vm => vm.TxtRightTip.Value);


			bsStapleEff.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
			bsStapleEff.Bind(BtnConfirm).For(v => v.onClick).To(vm => vm.BtnConfirm.OnBtn);
			// Confirm binds both its click and its interactable flag, so the view model's
			// Interactable value, reset to true by RestTxt, controls whether it responds.
			bsStapleEff.Bind(BtnConfirm).For(v => v.interactable).To(vm => vm.BtnConfirm.Interactable.Value);

			//  创建绑定
			bsStapleEff.Build();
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
		/// <summary>
		/// Releases the widget references and resets the panel data; the mData setter also clears
		/// the base mUIData.
		/// </summary>
		protected override void ClearUIComponents()
		{
			TxtTitle = null;
			BtnClose = null;
			IconLeft = null;
			TxtLeftName = null;
			TxtTips = null;
			IconRight = null;
			TxtRightName = null;
			TxtLeftTip = null;
			TxtRightTip = null;
			BtnConfirm = null;
			TxtBtn = null;
			mData = null;
		}

		public UiCompStapleEffData Data
		{
			get
			{
				return mData;
			}
		}

		/// <summary>
		/// Lazily creates empty data on read; writes go to both the base mUIData and mPrivateData.
		/// </summary>
		UiCompStapleEffData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiCompStapleEffData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
