/*
 * Popup with the same widgets as UiCompStapleTip, bound to VmCompTip instead. Title, icon sprite
 * name, status and tip texts come from the view model. Both buttons report clicks to it and follow
 * its Interactable values. OnInit wires everything; the other lifecycle hooks are empty.
 */
using CL;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
	public class UiCompTipData : UIPanelData
	{
	}

	/// <summary>
	/// Wait and result popup bound to the shared VmCompTip.
	/// </summary>
	public class UiCompTip : UIPanel
	{
		public const string Name = "UiCompTip";

		[SerializeField] public TextMeshProUGUI TxtTitle;
		[SerializeField] public AsyncSpriteLoader Icon;
		[SerializeField] public Text TxtStatus;
		[SerializeField] public Text TxtTips;
		[SerializeField] public Button BtnOK;
		[SerializeField] public Button BtnClose;

		private UiCompTipData mPrivateData;
		BindingSet<UiCompTip, VmCompTip> bindingSet;

		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}

		protected override void OnInit(IUIData uiData = null)
		{
			// A null or mistyped uiData becomes a new empty UiCompTipData.
			mData = uiData as UiCompTipData ?? new UiCompTipData();
			bindingSet = this.CreateBindingSet<UiCompTip, VmCompTip>(VmCenter.GetVm<VmCompTip>());
			bindingSet.Bind(TxtTitle).For(v => v.text).To(vm => vm.TxtTitle.Value);
			// The sprite name from the view model is passed to the AsyncSpriteLoader.
			bindingSet.Bind(Icon).For(v => v.SpriteName).To(vm => vm.Icon.Value);
			bindingSet.Bind(TxtStatus).For(v => v.text).To(vm => vm.TxtStatus.Value);
			bindingSet.Bind(TxtTips).For(v => v.text).To(vm => vm.TxtTips.Value);
			// BtnClose and BtnOK each get an interactable binding and a click binding.
			bindingSet.Bind(BtnClose).For(v => v.interactable).To(vm => vm.BtnClose.Interactable.Value);
			bindingSet.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
			bindingSet.Bind(BtnOK).For(v => v.interactable).To(vm => vm.BtnOK.Interactable.Value);
			bindingSet.Bind(BtnOK).For(v => v.onClick).To(vm => vm.BtnOK.OnBtn);
			// Activates the set after all eight bindings are declared.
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
			// Through the setter, null resets both mUIData and mPrivateData.
			mData = null;
		}

		public UiCompTipData Data
		{
			get { return mData; }
		}

		UiCompTipData mData
		{
			get { return mPrivateData ?? (mPrivateData = new UiCompTipData()); }
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
