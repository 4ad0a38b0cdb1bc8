/*
 * Friend-detail popup whose widgets are driven by the shared VmFriOfMine instance through Loxodon
 * data binding. OnInit stores the panel data, binds each text, icon, visibility flag and button to
 * a view-model property or command, and then builds the set. The view model's UpdateVm fills those
 * values. Opening the panel shows the ad banner, and hiding it hides the banner again.
 */
using UnityEngine;
using UnityEngine.UI;
using CL;
using DG.Tweening;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using Newtonsoft.Json;
using QFramework.Example;
using TMPro;

namespace QFramework.Example
{
	public class UiFriOfMineData : UIPanelData
	{
		
	}
	public class UiFriOfMine : UIPanel
	{
		public const string Name = "UiFriOfMine";

		[SerializeField]
		public TextMeshProUGUI TxtTitle;
		[SerializeField]
		public Button BtnClose;
		[SerializeField]
		public AsyncSpriteLoader HeadIcon;
		[SerializeField]
		public Text TxtInviterName;
		[SerializeField]
		public Button BtnCopyWeChat;
		[SerializeField]
		public Text TxtWechat;
		[SerializeField]
		public Button BtnCopyQQ;
		[SerializeField]
		public Text TxtQQ;
		[SerializeField]
		public Button BtnDelete;
		[SerializeField]
		public Text TxtHeContr;
		[SerializeField]
		public Text TxtIContr;

		private UiFriOfMineData mPrivateData = null;

		/// <summary>
		/// Bindings are declared one by one in OnInit and applied together by the Build call at its
		/// end.
		/// </summary>
		private BindingSet<UiFriOfMine, VmFriOfMine> bindingSet;

		protected override void ProcessMsg (int eventId, QMsg msg)
		{
		}
		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiFriOfMineData ?? new UiFriOfMineData();

			// The view model comes from VmCenter, so the panel shows whatever state an earlier
			// UpdateVm call left on it.
			bindingSet = this.CreateBindingSet<UiFriOfMine, VmFriOfMine>(VmCenter.GetVm<VmFriOfMine>());
			bindingSet.Bind(BtnClose).For( v=> v.onClick ).To( vm => vm.BtnClose.OnBtn );
			bindingSet.Bind(TxtTitle).For(v => v.text).To(vm => vm.TxtTitle.Value);
			bindingSet.Bind(HeadIcon).For(v => v.SpriteName).To(vm => vm.HeadIcon.Value);
			bindingSet.Bind(TxtInviterName).For(v => v.text).To(vm => vm.UserName.Value);
			bindingSet.Bind(TxtWechat).For(v => v.text).To(vm => vm.TxtWechat.Value);
			bindingSet.Bind(TxtQQ).For(v => v.text).To(vm => vm.TxtQQ.Value);
			bindingSet.Bind(TxtHeContr).For(v => v.text).To(vm => vm.TxtHeContr.Value);
			bindingSet.Bind(TxtIContr).For(v => v.text).To(vm => vm.TxtIcontr.Value);
			// Both contribution texts share the IsShowCont flag, so they are shown or hidden
			// together.
			bindingSet.Bind(TxtHeContr.gameObject).For(v => v.activeSelf).To(vm => vm.IsShowCont.Value);
			bindingSet.Bind(TxtIContr.gameObject).For(v => v.activeSelf).To(vm => vm.IsShowCont.Value);
			
			// Each button binds interactable and onClick separately. The copy buttons become
			// non-interactable when the matching account is empty.
			bindingSet.Bind(BtnCopyWeChat).For(v => v.interactable).To(vm => vm.BtnCopyWechat.Interactable.Value);
			bindingSet.Bind(BtnCopyWeChat).For(v => v.onClick).To(vm => vm.BtnCopyWechat.OnBtn);
			bindingSet.Bind(BtnCopyQQ).For(v => v.interactable).To(vm => vm.BtnCopyQQ.Interactable.Value);
			bindingSet.Bind(BtnCopyQQ).For(v => v.onClick).To(vm => vm.BtnCopyQQ.OnBtn);
			bindingSet.Bind(BtnDelete).For(v => v.interactable).To(vm => vm.BtnDelete.Interactable.Value);
			bindingSet.Bind(BtnDelete).For(v => v.onClick).To(vm => vm.BtnDelete.OnBtn);

			bindingSet.Build();
		}

		protected override void OnOpen(IUIData uiData = null)
		{
			// Paired with HideBanner in OnHide.
			AdsMgr.Instance.ShowBanner();
		}

		protected override void OnShow()
		{
		}
		
		protected override void OnHide()
		{
			AdsMgr.Instance.HideBanner();
		}
		
		protected override void OnClose()
		{
		}

		protected override void ClearUIComponents()
		{
			TxtTitle = null;
			BtnClose = null;
			HeadIcon = null;
			TxtInviterName = null;
			BtnCopyWeChat = null;
			TxtWechat = null;
			BtnCopyQQ = null;
			TxtQQ = null;
			BtnDelete = null;
			TxtHeContr = null;
			TxtIContr = null;
			// Clearing mData also resets mUIData through the setter.
			mData = null;
		}

		public UiFriOfMineData Data
		{
			get
			{
				return mData;
			}
		}

		/// <summary>
		/// Lazily creates an empty data object when none is set, so reads after ClearUIComponents
		/// still return non-null.
		/// </summary>
		private UiFriOfMineData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiFriOfMineData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
