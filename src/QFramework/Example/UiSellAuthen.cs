/*
 * Declares an empty data type and the sale-check panel, bound to the VmSellAuthen from VmCenter.
 * The view model's IsName and IsWx flags show or hide the name-entry group and the QR-code group.
 * The typed name flows back to TxtName, and the apply and close buttons run the view model's
 * commands.
 */
using UnityEngine;
using UnityEngine.UI;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using CL;
using QFramework;

namespace QFramework.Example
{
	public class UiSellAuthenData : UIPanelData
	{
	}

	/// <summary>
	/// Check before a sale is paid out, pushed on BlackBg and bound to the shared VmSellAuthen:
	/// either the real-name entry (NameGroup) or the WeChat authorisation QR code (WxGroup).
	/// </summary>
	public class UiSellAuthen : UIPanel
	{
		public const string Name = "UiSellAuthen";

		[SerializeField]
		public Button BtnClose;
		[SerializeField]
		public Text TxtTip;
		[SerializeField]
		public GameObject NameGroup;
		[SerializeField]
		public InputField InputNameField;
		[SerializeField]
		public Button BtnApply;
		[SerializeField]
		public GameObject WxGroup;
		[SerializeField]
		public AsyncSpriteLoader ImgUrl;

		private UiSellAuthenData mPrivateData = null;
		private BindingSet<UiSellAuthen, VmSellAuthen> bindingSet;

		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}

		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiSellAuthenData ?? new UiSellAuthenData();
			bindingSet = this.CreateBindingSet<UiSellAuthen, VmSellAuthen>(VmCenter.GetVm<VmSellAuthen>());
			bindingSet.Bind(TxtTip).For(v => v.text).To(vm => vm.TxtTip.Value);
			// IsName and IsWx are separate flags; nothing here stops both groups, or neither, from
			// showing.
			bindingSet.Bind(NameGroup).For(v => v.activeSelf).To(vm => vm.IsName.Value);
			// onEndEdit is the field's change event for this binding, so the view model receives
			// the name when editing ends, not on each keystroke.
			bindingSet.Bind(InputNameField).For(v => v.text, v => v.onEndEdit).To(vm => vm.TxtName.Value);
			bindingSet.Bind(BtnApply).For(v => v.interactable).To(vm => vm.BtnApply.Interactable.Value);
			bindingSet.Bind(BtnApply).For(v => v.onClick).To(vm => vm.BtnApply.OnBtn);
			bindingSet.Bind(WxGroup).For(v => v.activeSelf).To(vm => vm.IsWx.Value);
			// The loader takes the view model's ImgUrl value as its SpriteName.
			bindingSet.Bind(ImgUrl).For(v => v.SpriteName).To(vm => vm.ImgUrl.Value);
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
			BtnClose = null;
			TxtTip = null;
			NameGroup = null;
			InputNameField = null;
			BtnApply = null;
			WxGroup = null;
			ImgUrl = null;
			// Nulling mData through its setter resets both the cache and the base mUIData.
			mData = null;
		}

		public UiSellAuthenData Data
		{
			get { return mData; }
		}

		UiSellAuthenData mData
		{
			get
			{
				// Lazily creates empty data, so Data never returns null.
				return mPrivateData ?? (mPrivateData = new UiSellAuthenData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
