/*
 * Popup with a title, an icon, status and tip texts, and OK and close buttons, all fed by
 * VmCompStapleTip. The view model sets every text and the icon's sprite name. Both buttons take
 * their clickable state and their click handler from it, so this panel changes only when
 * view-model values change. OnInit is the only hook that does any work.
 */
using CL;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
	/// <summary>
	/// Wait and result popup bound to the shared VmCompStapleTip.
	/// </summary>
	public class UiCompStapleTip : UIPanel
	{
		public const string Name = "UiCompStapleTip";

		[SerializeField] public TextMeshProUGUI TxtTitle;
		[SerializeField] public AsyncSpriteLoader Icon;
		[SerializeField] public Text TxtStatus;
		[SerializeField] public Text TxtTips;
		[SerializeField] public Button BtnOK;
		[SerializeField] public Button BtnClose;

		private UiCompStapleTipData mPrivateData;
		BindingSet<UiCompStapleTip, VmCompStapleTip> bindingSet;

		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}

		protected override void OnInit(IUIData uiData = null)
		{
			// A null or mistyped argument falls back to a new empty UiCompStapleTipData.
			mData = uiData as UiCompStapleTipData ?? new UiCompStapleTipData();
			bindingSet = this.CreateBindingSet<UiCompStapleTip, VmCompStapleTip>(VmCenter.GetVm<VmCompStapleTip>());
			bindingSet.Bind(TxtTitle).For(v => v.text).To(vm => vm.TxtTitle.Value);
			// Icon is an AsyncSpriteLoader; the binding only hands it a sprite name.
			bindingSet.Bind(Icon).For(v => v.SpriteName).To(vm => vm.Icon.Value);
			bindingSet.Bind(TxtStatus).For(v => v.text).To(vm => vm.TxtStatus.Value);
			bindingSet.Bind(TxtTips).For(v => v.text).To(vm => vm.TxtTips.Value);
			// Each button is bound twice: once for whether it can be pressed and once for its
			// click.
			bindingSet.Bind(BtnClose).For(v => v.interactable).To(vm => vm.BtnClose.Interactable.Value);
			bindingSet.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
			bindingSet.Bind(BtnOK).For(v => v.interactable).To(vm => vm.BtnOK.Interactable.Value);
			bindingSet.Bind(BtnOK).For(v => v.onClick).To(vm => vm.BtnOK.OnBtn);
			// Must follow every Bind above.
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
			TxtStatus = null;
			TxtTips = null;
			BtnOK = null;
			BtnClose = null;
			// Every serialized reference and the data are cleared; the data getter recreates an
			// empty object on demand.
			mData = null;
		}

		public UiCompStapleTipData Data
		{
			get { return mData; }
		}

		UiCompStapleTipData mData
		{
			get { return mPrivateData ?? (mPrivateData = new UiCompStapleTipData()); }
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
