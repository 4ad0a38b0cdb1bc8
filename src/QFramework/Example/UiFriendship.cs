/*
 * A UiPanelTimer-derived panel that, at init, binds a large set of controls to the VmFriendship
 * from VmCenter: tribute collection, the friend list, earnings texts, the inviter card, navigation
 * buttons and a channel section. Every text, visibility flag, click handler and interactable state
 * here comes from the view model, so the panel itself makes no decisions. The panel also binds its
 * own MyTimer and mDelTime members, from its timer base, so the view model can drive that base
 * class's tick. Its lifecycle hooks are empty, and clearing drops only the data object.
 */
using UnityEngine;
using UnityEngine.UI;
using QFramework;
using CL;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;

namespace QFramework.Example
{
	public class UiFriendshipData : UIPanelData
	{
	}

	/// <summary>
	/// Older tribute screen ("共同经营", no visit page), opened by UiCenter.ShowFriendShip when
	/// is_show_visit is 0. Its controls are the tribute half of UiFriendship2, bound to VmFriendship.
	/// </summary>
	public class UiFriendship : UiPanelTimer
	{
		public const string Name = "UiFriendship";

		[SerializeField] public Button BtnPlay;
		[SerializeField] public Button BtnRank;
		[SerializeField] public Button BtnGetAll;
		[SerializeField] public GameObject GoNumBg;
		[SerializeField] public Text TxtGetNumTip;
		[SerializeField] public CUiList mList;
		[SerializeField] public Text TxtFriendNum;
		[SerializeField] public Text TxtFriendGetRMBTip;
		[SerializeField] public GameObject GoEarningCell;
		[SerializeField] public Text TxtTodayEarning;
		[SerializeField] public Text TxtAllEarning;
		[SerializeField] public GameObject InviteNode;
		[SerializeField] public AsyncSpriteLoader InviteHead;
		[SerializeField] public Text InviteName;
		[SerializeField] public Button BtnMyInviterCall;
		[SerializeField] public Button MyFriend;
		[SerializeField] public Button FriendShipLog;
		[SerializeField] public Button BtnInvite;
		[SerializeField] public GameObject GoChannelCell;
		[SerializeField] public Text TxtApplyCondition;
		[SerializeField] public Text TxtTodayMoreEarning;
		[SerializeField] public Button BtnChannelTip;
		[SerializeField] public Button BtnChannelDetail;
		[SerializeField] public Button BtnUpChanel;
		[SerializeField] public Text TxtChannelState;
		[SerializeField] public GameObject GoChannedOpend;
		[SerializeField] public Text TxtTodayChannelEarning;
		[SerializeField] public Text TxtAllChannelEarning;

		private UiFriendshipData mPrivateData = null;
		private BindingSet<UiFriendship, VmFriendship> bindingSet;

		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}

		protected override void OnInit(IUIData uiData = null)
		{
			// Falls back to a new empty data object when no UiFriendshipData is passed.
			mData = uiData as UiFriendshipData ?? new UiFriendshipData();
			bindingSet = this.CreateBindingSet<UiFriendship, VmFriendship>(VmCenter.GetVm<VmFriendship>());
			// Play and rank bind only clicks, so their enabled state and visibility come from the
			// prefab, not the view model.
			bindingSet.Bind(BtnPlay).For(v => v.onClick).To(vm => vm.BtnPlay.OnBtn);
			bindingSet.Bind(BtnRank).For(v => v.onClick).To(vm => vm.BtnRank.OnBtn);
			// The collect-all button is bound three ways: click to OnBtn, interactable to its
			// Interactable value, and visibility to ShowBtnGetAll, so it can be hidden or shown
			// disabled independently.
			bindingSet.Bind(BtnGetAll).For(v => v.onClick).To(vm => vm.BtnGetAll.OnBtn);
			bindingSet.Bind(BtnGetAll).For(v => v.interactable).To(vm => vm.BtnGetAll.Interactable.Value);
			bindingSet.Bind(BtnGetAll.gameObject).For(v => v.activeSelf).To(vm => vm.ShowBtnGetAll.Value);
			// The count background and its tip text are separate bindings, so the view model can
			// hide the background while the text still holds its last value.
			bindingSet.Bind(GoNumBg).For(v => v.activeSelf).To(vm => vm.ShowNumBg.Value);
			bindingSet.Bind(TxtGetNumTip).For(v => v.text).To(vm => vm.TxtGetNumTip.Value);
			// The friend list is fed through ListVm; assigning a new list object to mList.Value is
			// what refreshes the rows.
			bindingSet.Bind(mList).For(v => v.ListVm).To(vm => vm.mList.Value);
			bindingSet.Bind(TxtFriendNum).For(v => v.text).To(vm => vm.TxtFriendNum.Value);
			bindingSet.Bind(TxtFriendGetRMBTip).For(v => v.text).To(vm => vm.TxtFriendGetRMBTip.Value);
			// The earnings cell's visibility and its two texts are bound separately, so the texts
			// update even while the cell is hidden.
			bindingSet.Bind(GoEarningCell).For(v => v.activeSelf).To(vm => vm.ShowEarningCell.Value);
			bindingSet.Bind(TxtTodayEarning).For(v => v.text).To(vm => vm.TxtTodayEarning.Value);
			bindingSet.Bind(TxtAllEarning).For(v => v.text).To(vm => vm.TxtAllEarning.Value);
			// The inviter card's visibility, avatar sprite name and display name all come from the
			// view model; the AsyncSpriteLoader is given only a name and loads the image itself.
			bindingSet.Bind(InviteNode).For(v => v.activeSelf).To(vm => vm.ShowInviteNode.Value);
			bindingSet.Bind(InviteHead).For(v => v.SpriteName).To(vm => vm.InviteHead.Value);
			bindingSet.Bind(InviteName).For(v => v.text).To(vm => vm.InviteName.Value);
			// These navigation buttons bind only onClick; their targets are decided in the view
			// model's OnBtn handlers.
			bindingSet.Bind(BtnMyInviterCall).For(v => v.onClick).To(vm => vm.BtnMyInviterCall.OnBtn);
			bindingSet.Bind(MyFriend).For(v => v.onClick).To(vm => vm.MyFriend.OnBtn);
			bindingSet.Bind(FriendShipLog).For(v => v.onClick).To(vm => vm.FriendShipLog.OnBtn);
			bindingSet.Bind(BtnInvite).For(v => v.onClick).To(vm => vm.BtnInvite.OnBtn);
			// The channel section has its own visibility flag, independent of the earnings cell
			// above.
			bindingSet.Bind(GoChannelCell).For(v => v.activeSelf).To(vm => vm.ShowChannelCell.Value);
			bindingSet.Bind(TxtApplyCondition).For(v => v.text).To(vm => vm.TxtApplyCondition.Value);
			bindingSet.Bind(TxtTodayMoreEarning).For(v => v.text).To(vm => vm.TxtTodayMoreEarning.Value);
			bindingSet.Bind(BtnChannelTip).For(v => v.onClick).To(vm => vm.BtnChannelTip.OnBtn);
			bindingSet.Bind(BtnChannelDetail).For(v => v.onClick).To(vm => vm.BtnChannelDetail.OnBtn);
			// The channel detail button's visibility follows ShowChannelDetail, while its
			// interactable state is left to the prefab.
			bindingSet.Bind(BtnChannelDetail.gameObject).For(v => v.activeSelf).To(vm => vm.ShowChannelDetail.Value);
			bindingSet.Bind(BtnUpChanel).For(v => v.onClick).To(vm => vm.BtnUpChanel.OnBtn);
			// Unlike the other buttons, interactable is bound to the shared IsCanClick flag rather
			// than to a per-button Interactable value, so that flag is what locks the upgrade
			// button.
			bindingSet.Bind(BtnUpChanel).For(v => v.interactable).To(vm => vm.IsCanClick.Value);
			// Visibility is bound separately from IsCanClick, so the upgrade button can be shown
			// yet disabled.
			bindingSet.Bind(BtnUpChanel.gameObject).For(v => v.activeSelf).To(vm => vm.ShowUpChannel.Value);
			bindingSet.Bind(TxtChannelState).For(v => v.text).To(vm => vm.TxtChannelState.Value);
			// The opened-channel view and its two earnings texts are bound separately, so the
			// texts can change while the view is hidden.
			bindingSet.Bind(GoChannedOpend).For(v => v.activeSelf).To(vm => vm.ShowChannelOpened.Value);
			bindingSet.Bind(TxtTodayChannelEarning).For(v => v.text).To(vm => vm.TxtTodayChannelEarning.Value);
			bindingSet.Bind(TxtAllChannelEarning).For(v => v.text).To(vm => vm.TxtAllChannelEarning.Value);
			// The refetch tick: ReqFriendShip sets MyTimer to 1, each second runs mDelUpdataTips.
			bindingSet.Bind(this).For(v => v.MyTimer).To(vm => vm.MyTimer.Value);
			// Bound two-way, unlike the one-way MyTimer line above, so the delegate can pass in
			// either direction between the panel's timer base and the view model.
			bindingSet.Bind(this).For(v => v.mDelTime).To(vm => vm.mDelUpdataTips).TwoWay();
			// Build must follow every Bind call, including the two on the panel itself, for any of
			// them to become live.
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
			// Only the data object is released; the many serialized controls keep their
			// references.
			mData = null;
		}

		public UiFriendshipData Data
		{
			get { return mData; }
		}

		UiFriendshipData mData
		{
			get
			{
				// Lazily builds an empty data object, so Data never returns null.
				return mPrivateData ?? (mPrivateData = new UiFriendshipData());
			}
			set
			{
				// Writes the base mUIData and the typed backing field together so both always hold
				// the same object.
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
