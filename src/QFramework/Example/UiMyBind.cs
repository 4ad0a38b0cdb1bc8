/*
 * Builds the pop-up for binding an inviter code. OnInit wraps the panel data and ties the code
 * input and the bind and close buttons to the view model from VmCenter, then calls Build. Clicks
 * and the entered code reach the view model through these bindings; the lifecycle overrides are
 * empty.
 */
using UnityEngine;
using UnityEngine.UI;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using QFramework;

namespace QFramework.Example
{
	/// <summary>
	/// Bind-my-inviter pop-up, pushed on BlackBg and bound to the shared VmMyBind.
	/// </summary>
	public class UiMyBind : UIPanel
	{
		public const string Name = "UiMyBind";

		[SerializeField]
		public Button BtnClose;
		[SerializeField]
		public InputField InputCode;
		[SerializeField]
		public Button BtnBind;

		private UiMyBindData mPrivateData = null;
		private BindingSet<UiMyBind, VmMyBind> bindingSet;

		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}

		protected override void OnInit(IUIData uiData = null)
		{
			// Null or foreign uiData is replaced by a new empty UiMyBindData.
			mData = uiData as UiMyBindData ?? new UiMyBindData();
			bindingSet = this.CreateBindingSet<UiMyBind, VmMyBind>(VmCenter.GetVm<VmMyBind>());
			// onEndEdit is named as the input's event, so the code is taken up when editing ends
			// rather than on each keystroke.
			bindingSet.Bind(InputCode).For(v => v.text, v => v.onEndEdit).To(vm => vm.TxtCode.Value);
			bindingSet.Bind(BtnBind).For(v => v.interactable).To(vm => vm.BtnBind.Interactable.Value);
			bindingSet.Bind(BtnBind).For(v => v.onClick).To(vm => vm.BtnBind.OnBtn);
			bindingSet.Bind(BtnClose).For(v => v.interactable).To(vm => vm.BtnClose.Interactable.Value);
			bindingSet.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
			// All bindings above are applied only by this Build call.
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
			InputCode = null;
			BtnBind = null;
			// Through the setter this also sets mUIData to null.
			mData = null;
		}

		public UiMyBindData Data
		{
			get { return mData; }
		}

		UiMyBindData mData
		{
			get
			{
				// Lazily recreates the data so Data never returns null; the new object is kept
				// only in mPrivateData.
				return mPrivateData ?? (mPrivateData = new UiMyBindData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
