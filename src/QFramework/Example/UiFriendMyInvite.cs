/*
 * A UIPanel for the friend-invite lists: at init it makes sure there is one scroll prefab per tab,
 * then binds close, search, three tab toggles and two count texts to the VmFriendMyInvite from
 * VmCenter. Toggle state is bound both ways, so choosing a tab in the UI updates the view model,
 * and a tab change in the view model updates the toggles. Scroll instances live in tempScrolls,
 * which has one slot per tab.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using QFramework;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using SuperScrollView;

namespace QFramework.Example
{
	/// <summary>
	/// "My friends" panel: three tabs (level 1, level 2, not yet withdrawn), each a scroll list made
	/// from ScrollPrefabs[type-1] by UiCenter.ShowFriendMyInvite and paged by FriendDataMgr.
	/// </summary>
	public class UiFriendMyInvite : UIPanel
	{
		public const string Name = "UiFriendMyInvite";

		[SerializeField] public Button BtnClose;
		[SerializeField] public Button BtnSearch;
		[SerializeField] public Toggle TogOne;
		[SerializeField] public Toggle TogTwo;
		[SerializeField] public Toggle TogThree;
		[SerializeField] public Text TxtOneNum;
		[SerializeField] public Text TxtTwoNum;
		[SerializeField] public Transform RootTran;

		/// <summary>
		/// A list already filled in the Inspector is kept as is; an empty one is filled with
		/// generated prefabs in OnInit.
		/// </summary>
		public List<GameObject> ScrollPrefabs = new List<GameObject>();
		/// <summary>
		/// One slot per tab, filled on demand by UiCenter.ShowFriendMyInvite.
		/// </summary>
		public List<GameObject> tempScrolls = new List<GameObject> { null, null, null };

		private UiFriendMyInviteData mPrivateData = null;
		private BindingSet<UiFriendMyInvite, VmFriendMyInvite> bindingSet;

		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}

		protected override void OnInit(IUIData uiData = null)
		{
			// A null or differently typed argument becomes a fresh empty data object.
			mData = uiData as UiFriendMyInviteData ?? new UiFriendMyInviteData();
			// The prefab held a scroll per tab; the loader reads the tab from VmFriendMyInvite.type.
			if (ScrollPrefabs.Count == 0)
			{
				// Exactly three are added, matching the three slots in tempScrolls, and all three
				// come from the same FriendDataMgr and UiItemFriTributeLog types and this panel's
				// transform.
				for (int i = 0; i < 3; i++)
					ScrollPrefabs.Add(PullToLoadMoreScript.CreateScrollPrefab(typeof(FriendDataMgr), typeof(UiItemFriTributeLog), transform));
			}
			// The prefabs are created before any binding, so they already exist when the tab
			// bindings first push their values.
			bindingSet = this.CreateBindingSet<UiFriendMyInvite, VmFriendMyInvite>(VmCenter.GetVm<VmFriendMyInvite>());
			bindingSet.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
			bindingSet.Bind(BtnSearch).For(v => v.onClick).To(vm => vm.BtnSearch.OnBtn);
			bindingSet.Bind(BtnSearch).For(v => v.interactable).To(vm => vm.BtnSearch.Interactable.Value);
			// Each toggle gets two bindings: onValueChanged calls the view model's OnTog, and the
			// next line binds isOn two-way to Interactable.Value, using onValueChanged as the
			// event that sends UI changes back.
			bindingSet.Bind(TogOne).For(v => v.onValueChanged).To(vm => vm.TogOne.OnTog);
			// Because of this binding, the value named Interactable holds the toggle's on/off
			// state, not whether it can be clicked.
			bindingSet.Bind(TogOne).For(v => v.isOn, v => v.onValueChanged).To(vm => vm.TogOne.Interactable.Value).TwoWay();
			bindingSet.Bind(TogTwo).For(v => v.onValueChanged).To(vm => vm.TogTwo.OnTog);
			bindingSet.Bind(TogTwo).For(v => v.isOn, v => v.onValueChanged).To(vm => vm.TogTwo.Interactable.Value).TwoWay();
			bindingSet.Bind(TogThree).For(v => v.onValueChanged).To(vm => vm.TogThree.OnTog);
			bindingSet.Bind(TogThree).For(v => v.isOn, v => v.onValueChanged).To(vm => vm.TogThree.Interactable.Value).TwoWay();
			// Only the first two tabs have a count text; the third tab shows no number.
			bindingSet.Bind(TxtOneNum).For(v => v.text).To(vm => vm.TxtOneNum.Value);
			bindingSet.Bind(TxtTwoNum).For(v => v.text).To(vm => vm.TxtTwoNum.Value);
			// Build activates all the bindings declared above, including the two-way toggle ones.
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
			// The next open starts again from the first page of each tab.
			VmCenter.GetVm<VmFriendMyInvite>().InitPageValue();
		}

		protected override void ClearUIComponents()
		{
			// Only the data object is cleared; the prefab lists and scroll slots keep their
			// entries.
			mData = null;
		}

		public UiFriendMyInviteData Data
		{
			get { return mData; }
		}

		UiFriendMyInviteData mData
		{
			get
			{
				// Creates an empty data object on first read after a clear, so Data is never null.
				return mPrivateData ?? (mPrivateData = new UiFriendMyInviteData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
