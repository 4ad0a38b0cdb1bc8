/*
 * Declares an empty data type and the rank panel. OnInit adds a PullToLoadMoreScript for
 * UiItemRank rows to the RankList object. It then binds the close button, the two tab toggles and
 * the score text to the VmRankView from VmCenter.
 */
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using SuperScrollView;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
	public class UiRankViewData : UIPanelData
	{
	}

	/// <summary>
	/// Rank panel bound to the shared VmRankView; RankList loads its rows on Start for the current
	/// tab.
	/// </summary>
	public class UiRankView : UIPanel
	{
		public const string Name = "UiRankView";

		[SerializeField] public TextMeshProUGUI TxtTitle;
		[SerializeField] public Button BtnClose;
		[SerializeField] public Toggle TogAll;
		[SerializeField] public Toggle TogPrimo;
		[SerializeField] public Text TxtUserScoreOrCash;
		[SerializeField] public RankDataMgr RankList;

		private UiRankViewData mPrivateData;
		BindingSet<UiRankView, VmRankView> bindingSet;

		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}

		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiRankViewData ?? new UiRankViewData();
			// The list's prefab carried the pull-to-load-more view of UiItemRank rows.
			RankList.gameObject.AddComponent<PullToLoadMoreScript>().ItemType = typeof(UiItemRank);
			bindingSet = this.CreateBindingSet<UiRankView, VmRankView>(VmCenter.GetVm<VmRankView>());
			bindingSet.Bind(BtnClose).For(v => v.interactable).To(vm => vm.BtnClose.Interactable.Value);
			bindingSet.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
			// Two-way: the view model's IsOn sets the toggle, and the toggle's onValueChanged
			// writes the user's choice back to IsOn.
			bindingSet.Bind(TogAll).For(v => v.isOn, v => v.onValueChanged).To(vm => vm.TogAll.IsOn.Value).TwoWay();
			// The same onValueChanged also fires the tab's OnTog command, so one tap both updates
			// IsOn and runs the command.
			bindingSet.Bind(TogAll).For(v => v.onValueChanged).To(vm => vm.TogAll.OnTog);
			bindingSet.Bind(TogPrimo).For(v => v.isOn, v => v.onValueChanged).To(vm => vm.TogPrimo.IsOn.Value).TwoWay();
			bindingSet.Bind(TogPrimo).For(v => v.onValueChanged).To(vm => vm.TogPrimo.OnTog);
			// Shows the view model's TxtUserScoreOrCash string as given.
			bindingSet.Bind(TxtUserScoreOrCash).For(v => v.text).To(vm => vm.TxtUserScoreOrCash.Value);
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
			TogAll = null;
			TogPrimo = null;
			TxtUserScoreOrCash = null;
			RankList = null;
			// Nulling mData through its setter resets both the cache and the base mUIData.
			mData = null;
		}

		public UiRankViewData Data
		{
			get { return mData; }
		}

		UiRankViewData mData
		{
			// Lazily creates empty data, so Data never returns null.
			get { return mPrivateData ?? (mPrivateData = new UiRankViewData()); }
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
