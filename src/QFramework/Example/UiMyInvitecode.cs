/*
 * Builds the inviter card page. OnInit wraps the panel data, binds a head icon by sprite name,
 * four text fields and a copy-code button to the view model from VmCenter, and calls Build. All
 * displayed values come one way from the view model, which also handles the copy button's click.
 */
using UnityEngine;
using UnityEngine.UI;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using CL;
using QFramework;

namespace QFramework.Example
{
	public class UiMyInvitecodeData : UIPanelData
	{
	}

	/// <summary>
	/// My master's card, pushed through Navigation and bound to the shared VmMyInvitecode.
	/// </summary>
	public class UiMyInvitecode : UIPanel
	{
		public const string Name = "UiMyInvitecode";

		[SerializeField]
		public AsyncSpriteLoader HeadIcon;
		[SerializeField]
		public Text TxtName;
		[SerializeField]
		public Text TxtCode;
		[SerializeField]
		public Button BtnCopyCode;
		[SerializeField]
		public Text TxtWechat;
		[SerializeField]
		public Text TxtQQ;

		private UiMyInvitecodeData mPrivateData = null;
		private BindingSet<UiMyInvitecode, VmMyInvitecode> bindingSet;

		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}

		protected override void OnInit(IUIData uiData = null)
		{
			// Falls back to a new empty UiMyInvitecodeData when uiData is null or of another type.
			mData = uiData as UiMyInvitecodeData ?? new UiMyInvitecodeData();
			bindingSet = this.CreateBindingSet<UiMyInvitecode, VmMyInvitecode>(VmCenter.GetVm<VmMyInvitecode>());
			// The loader receives a sprite name, so the icon changes whenever the view model's
			// HeadIcon value changes.
			bindingSet.Bind(HeadIcon).For(v => v.SpriteName).To(vm => vm.HeadIcon.Value);
			bindingSet.Bind(TxtName).For(v => v.text).To(vm => vm.TxtName.Value);
			bindingSet.Bind(TxtCode).For(v => v.text).To(vm => vm.TxtCode.Value);
			bindingSet.Bind(TxtWechat).For(v => v.text).To(vm => vm.TxtWechat.Value);
			bindingSet.Bind(TxtQQ).For(v => v.text).To(vm => vm.TxtQQ.Value);
			// The view model sets the button's interactable flag, so it can disable copying, for
			// example before a code is present.
			bindingSet.Bind(BtnCopyCode).For(v => v.interactable).To(vm => vm.BtnCopyCode.Interactable.Value);
			bindingSet.Bind(BtnCopyCode).For(v => v.onClick).To(vm => vm.BtnCopyCode.OnBtn);
			// Build applies the bindings declared above; later Bind calls would not be applied
			// without another Build.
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
			HeadIcon = null;
			TxtName = null;
			TxtCode = null;
			BtnCopyCode = null;
			TxtWechat = null;
			TxtQQ = null;
			// Goes through the setter, which also sets mUIData to null.
			mData = null;
		}

		public UiMyInvitecodeData Data
		{
			get { return mData; }
		}

		UiMyInvitecodeData mData
		{
			get
			{
				// Creates empty data on the next read, so Data never returns null.
				return mPrivateData ?? (mPrivateData = new UiMyInvitecodeData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
