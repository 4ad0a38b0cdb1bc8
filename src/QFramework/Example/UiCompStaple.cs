/*
 * Shows the compose dialog for one staple item as a view bound one-way to the shared VmCompStaple
 * instance from VmCenter. OnInit stores the panel data, then builds a binding set. The set feeds
 * text and sprite names from the view model's observable values and routes the close, confirm and
 * effect button clicks to its button models. The panel keeps no item state of its own. Content
 * changes when code such as VmCompStaple.UpdateVmComp writes new values, and the bindings push
 * them to the widgets.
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
	// Generate Id:459c1559-57d5-4533-b9ff-edaa87546b44
	public class UiCompStaple : UIPanel
	{
		BindingSet<UiCompStaple, VmCompStaple> bsCompStaple;
		public const string Name = "UiCompStaple";

		[SerializeField] public TextMeshProUGUI TxtTitle;
		[SerializeField] public Button BtnClose;
		[SerializeField] public AsyncSpriteLoader IconLeft;
		[SerializeField] public Text TxtLeftName;
		[SerializeField] public Text TxtTips;
		[SerializeField] public Button BtnConfirm;
		[SerializeField] public AsyncSpriteLoader IconRight;
		[SerializeField] public Text TxtRightName;
		[SerializeField] public Text TxtLeftTip;
		[SerializeField] public Button BtnEffect;
		[SerializeField] public Text TxtEffect;
		[SerializeField] public Text TxtRightTip;

		private UiCompStapleData mPrivateData = null;

        protected override void ProcessMsg(int eventId, QMsg msg)
        {
        }
		protected override void OnInit(IUIData uiData = null)
		{
			// A null uiData, or one that is not a UiCompStapleData, is replaced by a fresh
			// instance, so Data is never null after init.
			mData = uiData as UiCompStapleData ?? new UiCompStapleData();

			// The view model comes from VmCenter, so this panel and any caller of
			// VmCenter.GetVm<VmCompStaple>() share one instance. Bindings registered below take
			// effect only when Build runs at the end of this method, so new ones must be added
			// before that call.
			bsCompStaple = this.CreateBindingSet<UiCompStaple, VmCompStaple>(VmCenter.GetVm<VmCompStaple>());
			bsCompStaple.Bind(TxtTitle).For(v => v.text).To(vm => vm.TxtTitle.Value);

            bsCompStaple.Bind(IconLeft).For(v => v.SpriteName).To(vm => vm.IconLeft.Value);
            bsCompStaple.Bind(IconRight).For(v => v.SpriteName).To(vm => vm.IconRight.Value);

            bsCompStaple.Bind(TxtLeftName).For(v => v.text).To(vm => vm.TxtLeftName.Value);
            bsCompStaple.Bind(TxtRightName).For(v => v.text).To(vm => vm.TxtRightName.Value);
            bsCompStaple.Bind(TxtTips).For(v => v.text).To(vm => vm.TxtTips.Value);
            bsCompStaple.Bind(TxtLeftTip).For(v => v.text).To(vm => vm.TxtLeftTip.Value);
            bsCompStaple.Bind(TxtRightTip).For(v => v.text).To(vm => vm.TxtRightTip.Value);

            bsCompStaple.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
            bsCompStaple.Bind(BtnConfirm).For(v => v.onClick).To(vm => vm.BtnConfirm.OnBtn);

            // Whether confirm can be clicked follows the view model flag, which RestTxt sets back
            // to true for each new item.
            bsCompStaple.Bind(BtnConfirm).For(v => v.interactable).To(vm => vm.BtnConfirm.Interactable.Value);

            //特效按钮
            bsCompStaple.Bind(BtnEffect.gameObject).For(v => v.activeSelf).To(vm => vm.IsShowBtnEffect.Value);
            bsCompStaple.Bind(BtnEffect).For(v => v.onClick).To(vm => vm.BtnEffect.OnBtn);

            //  创建绑定
            bsCompStaple.Build();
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
		/// Drops the references to the serialized widgets and resets the panel data through mData,
		/// whose setter also clears the base mUIData.
		/// </summary>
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
			TxtLeftTip = null;
			BtnEffect = null;
			TxtEffect = null;
			TxtRightTip        = null;
			mData = null;
		}

		public UiCompStapleData Data
		{
			get
			{
				return mData;
			}
		}

		/// <summary>
		/// The getter creates an empty UiCompStapleData on first read when none is stored. The
		/// setter keeps the base mUIData and the private field in step.
		/// </summary>
		UiCompStapleData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiCompStapleData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
