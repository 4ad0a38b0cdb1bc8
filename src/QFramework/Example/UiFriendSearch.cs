/*
 * Opens the friend search panel. On init it hides the result-list template and, if it lacks them,
 * gives it the page loader and pull-to-load script. It then binds the close button, the search
 * button and the input field to VmFriendSearch.
 */
using UnityEngine;
using UnityEngine.UI;
using QFramework;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using SuperScrollView;

namespace QFramework.Example
{
	public class UiFriendSearchData : UIPanelData
	{
	}

	/// <summary>
	/// Friend search: the typed name goes to VmFriendSearch.TxtSearch; each search rebuilds the
	/// result list (TempPrefab, made from ScrollPrefab under RootTran by UiCenter.ReqSearchFriend,
	/// paged by FriSearchDataMgr). ContentBg is the "no data" background.
	/// </summary>
	public class UiFriendSearch : UIPanel
	{
		public const string Name = "UiFriendSearch";

		[SerializeField] public Button BtnClose;
		[SerializeField] public InputField InputSearch;
		[SerializeField] public Button BtnSearch;
		[SerializeField] public GameObject ContentBg;
		[SerializeField] public Transform RootTran;
		public GameObject ScrollPrefab;
		public GameObject TempPrefab;

		private UiFriendSearchData mPrivateData = null;
		private BindingSet<UiFriendSearch, VmFriendSearch> bindingSet;

		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}

		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiFriendSearchData ?? new UiFriendSearchData();
			// ScrollPrefab is only the template of the result list (hidden, carrying its loader).
			ScrollPrefab.SetActive(false);
			// Both components are added together, and only while FriSearchDataMgr is absent, so a
			// repeated init does not stack a second pair on the template.
			if (ScrollPrefab.GetComponent<FriSearchDataMgr>() == null)
			{
				ScrollPrefab.AddComponent<FriSearchDataMgr>();
				// Rows pulled in by this scroll script are built as UiItemFriTributeLog items.
				ScrollPrefab.AddComponent<PullToLoadMoreScript>().ItemType = typeof(UiItemFriTributeLog);
			}
			bindingSet = this.CreateBindingSet<UiFriendSearch, VmFriendSearch>(VmCenter.GetVm<VmFriendSearch>());
			bindingSet.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
			// Two-way: each edit fires onValueChanged and writes TxtSearch, and a change of
			// TxtSearch in the view model rewrites the field's text.
			bindingSet.Bind(InputSearch).For(v => v.text, v => v.onValueChanged).To(vm => vm.TxtSearch.Value).TwoWay();
			bindingSet.Bind(BtnSearch).For(v => v.onClick).To(vm => vm.BtnSearch.OnBtn);
			bindingSet.Bind(BtnSearch).For(v => v.interactable).To(vm => vm.BtnSearch.Interactable.Value);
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
			mData = null;
		}

		public UiFriendSearchData Data
		{
			get { return mData; }
		}

		/// <summary>
		/// The getter makes an empty data object on first read, so Data never returns null, even
		/// after ClearUIComponents sets it to null. The setter keeps the base mUIData in step.
		/// </summary>
		UiFriendSearchData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiFriendSearchData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
