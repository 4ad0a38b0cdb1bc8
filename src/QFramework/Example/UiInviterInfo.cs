/*
 * Card panel that shows a person's title, head image, name, WeChat and QQ text, with close and
 * copy buttons. OnInit binds every widget to the view model from VmCenter, so changes to that
 * model update the card. The copy and close actions run in the model's OnBtn handlers, not here.
 */
using UnityEngine;
using UnityEngine.UI;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using CL;
using QFramework;

namespace QFramework.Example
{
	public class UiInviterInfoData : UIPanelData
	{
	}

	/// <summary>
	/// Contact card of an inviter or friend, pushed on BlackBg and bound to the shared
	/// VmInviterInfo.
	/// </summary>
	public class UiInviterInfo : UIPanel
	{
		public const string Name = "UiInviterInfo";

		[SerializeField]
		public Text TxtTitle;
		[SerializeField]
		public Button BtnClose;
		[SerializeField]
		public AsyncSpriteLoader HeadIcon;
		[SerializeField]
		public Text TxtName;
		[SerializeField]
		public Text TxtWechat;
		[SerializeField]
		public Button BtnCopyWeChat;
		[SerializeField]
		public Text TxtQQ;
		[SerializeField]
		public Button BtnCopyQQ;

		private UiInviterInfoData mPrivateData = null;
		private BindingSet<UiInviterInfo, VmInviterInfo> bindingSet;

		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}

		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiInviterInfoData ?? new UiInviterInfoData();
			// The binding set is built once per panel instance in OnInit; every value flows from
			// view model to widget, and none of these bindings is two-way.
			bindingSet = this.CreateBindingSet<UiInviterInfo, VmInviterInfo>(VmCenter.GetVm<VmInviterInfo>());
			bindingSet.Bind(TxtTitle).For(v => v.text).To(vm => vm.TxtTitle.Value);
			// HeadIcon receives a sprite name through its SpriteName property, not an image.
			bindingSet.Bind(HeadIcon).For(v => v.SpriteName).To(vm => vm.HeadIcon.Value);
			bindingSet.Bind(TxtName).For(v => v.text).To(vm => vm.TxtName.Value);
			bindingSet.Bind(TxtWechat).For(v => v.text).To(vm => vm.TxtWechat.Value);
			bindingSet.Bind(TxtQQ).For(v => v.text).To(vm => vm.TxtQQ.Value);
			bindingSet.Bind(BtnClose).For(v => v.interactable).To(vm => vm.BtnClose.Interactable.Value);
			bindingSet.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
			// Each button gets two bindings: interactable from the model's flag, and onClick to
			// the model's OnBtn. This lets the model disable a button without any view code.
			bindingSet.Bind(BtnCopyWeChat).For(v => v.interactable).To(vm => vm.BtnCopyWechat.Interactable.Value);
			bindingSet.Bind(BtnCopyWeChat).For(v => v.onClick).To(vm => vm.BtnCopyWechat.OnBtn);
			bindingSet.Bind(BtnCopyQQ).For(v => v.interactable).To(vm => vm.BtnCopyQQ.Interactable.Value);
			bindingSet.Bind(BtnCopyQQ).For(v => v.onClick).To(vm => vm.BtnCopyQQ.OnBtn);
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
			BtnClose = null;
			HeadIcon = null;
			TxtName = null;
			TxtWechat = null;
			BtnCopyWeChat = null;
			TxtQQ = null;
			BtnCopyQQ = null;
			mData = null;
		}

		public UiInviterInfoData Data
		{
			get { return mData; }
		}

		UiInviterInfoData mData
		{
			get
			{
				// After ClearUIComponents nulls the field, the next read creates an empty data
				// object instead of returning null.
				return mPrivateData ?? (mPrivateData = new UiInviterInfoData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
