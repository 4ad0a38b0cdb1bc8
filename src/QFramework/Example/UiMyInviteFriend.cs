/*
 * Builds the invite-friends poster. OnInit wraps the panel data, then binds three async sprite
 * loaders by sprite name, the invite code text, a list and the share and close buttons to the view
 * model from VmCenter, and calls Build. Images load from names the view model supplies, and the
 * list content follows its mList value. ClearUIComponents releases every serialized reference and
 * the data.
 */
using UnityEngine;
using UnityEngine.UI;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using CL;
using QFramework;

namespace QFramework.Example
{
	public class UiMyInviteFriendData : UIPanelData
	{
	}

	/// <summary>
	/// Invite-friends poster, bound to the shared VmMyInviteFriends.
	/// </summary>
	public class UiMyInviteFriend : UIPanel
	{
		public const string Name = "UiMyInviteFriend";

		[SerializeField]
		public Button BtnClose;
		[SerializeField]
		public AsyncSpriteLoader ImgBg;
		[SerializeField]
		public AsyncSpriteLoader ImgQr;
		[SerializeField]
		public AsyncSpriteLoader HeadIcon;
		[SerializeField]
		public Text TxtInviteCode;
		[SerializeField]
		public CUiList mList;
		[SerializeField]
		public Button BtnShare;

		private UiMyInviteFriendData mPrivateData = null;
		private BindingSet<UiMyInviteFriend, VmMyInviteFriends> bindingSet;

		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}

		protected override void OnInit(IUIData uiData = null)
		{
			// Null or mismatched uiData is replaced by a new empty UiMyInviteFriendData.
			mData = uiData as UiMyInviteFriendData ?? new UiMyInviteFriendData();
			bindingSet = this.CreateBindingSet<UiMyInviteFriend, VmMyInviteFriends>(VmCenter.GetVm<VmMyInviteFriends>());
			// Each loader receives a sprite name from the view model rather than a sprite, so the
			// background, QR code and head icon all change when those names change.
			bindingSet.Bind(ImgBg).For(v => v.SpriteName).To(vm => vm.ImgBg.Value);
			bindingSet.Bind(ImgQr).For(v => v.SpriteName).To(vm => vm.ImgQr.Value);
			bindingSet.Bind(HeadIcon).For(v => v.SpriteName).To(vm => vm.HeadIcon.Value);
			bindingSet.Bind(TxtInviteCode).For(v => v.text).To(vm => vm.TxtInviteCode.Value);
			// ListVm follows vm.mList.Value, so the list shows whatever list model the view model
			// currently holds.
			bindingSet.Bind(mList).For(v => v.ListVm).To(vm => vm.mList.Value);
			bindingSet.Bind(BtnShare).For(v => v.interactable).To(vm => vm.BtnShare.Interactable.Value);
			bindingSet.Bind(BtnShare).For(v => v.onClick).To(vm => vm.BtnShare.OnBtn);
			bindingSet.Bind(BtnClose).For(v => v.interactable).To(vm => vm.BtnClose.Interactable.Value);
			bindingSet.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
			// Applies every binding declared above in one step.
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
			ImgBg = null;
			ImgQr = null;
			HeadIcon = null;
			TxtInviteCode = null;
			mList = null;
			BtnShare = null;
			// Assigning through the setter sets mUIData to null too.
			mData = null;
		}

		public UiMyInviteFriendData Data
		{
			get { return mData; }
		}

		UiMyInviteFriendData mData
		{
			get
			{
				// Lazily recreates the data, so Data stays non-null after a clear.
				return mPrivateData ?? (mPrivateData = new UiMyInviteFriendData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
