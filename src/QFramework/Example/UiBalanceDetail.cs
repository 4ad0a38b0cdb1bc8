/*
 * History panel for balance or diamonds. On init it creates the pull-to-load list with LogDataMgr
 * and UiItemMoneyDetails under this panel, then binds the title, the back button and the give
 * button to VmDetails. Which history the list loads comes from the view model, not from this
 * panel's data. The other lifecycle hooks are empty.
 */
using UnityEngine;
using UnityEngine.UI;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using SuperScrollView;
using QFramework;

namespace QFramework.Example
{
	public class UiBalanceDetailData : UIPanelData
	{
	}

	/// <summary>
	/// Balance or diamond history, bound to the shared VmDetails. LogList, the scroll object, loads
	/// its rows on Start for VmDetails.type.
	/// </summary>
	public class UiBalanceDetail : UIPanel
	{
		public const string Name = "UiBalanceDetail";

		[SerializeField]
		public Button BtnBack;
		[SerializeField]
		public Text TxtTitle;
		[SerializeField]
		public Button BtnGive;
		/// <summary>
		/// Set in OnInit from CreateScrollPrefab rather than wired in the prefab like the fields
		/// above.
		/// </summary>
		public GameObject LogList;

		private UiBalanceDetailData mPrivateData = null;
		private BindingSet<UiBalanceDetail, VmDetails> bindingSet;

		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}

		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiBalanceDetailData ?? new UiBalanceDetailData();
			// The prefab held the scroll object with its loader and rows.
			LogList = PullToLoadMoreScript.CreateScrollPrefab(typeof(LogDataMgr), typeof(UiItemMoneyDetails), transform);
			// The list is switched on here so that its Start runs and loads the first rows.
			LogList.SetActive(true);
			bindingSet = this.CreateBindingSet<UiBalanceDetail, VmDetails>(VmCenter.GetVm<VmDetails>());
			bindingSet.Bind(TxtTitle).For(v => v.text).To(vm => vm.TxtTitle.Value);
			bindingSet.Bind(BtnBack).For(v => v.interactable).To(vm => vm.BtnBack.Interactable.Value);
			bindingSet.Bind(BtnBack).For(v => v.onClick).To(vm => vm.BtnBack.OnBtn);
			// Giving diamonds is offered only in the diamond view.
			bindingSet.Bind(BtnGive.gameObject).For(v => v.activeSelf).To(vm => vm.IsDiamond.Value);
			// Visibility and interactable state are bound separately, so the button can be shown
			// yet disabled.
			bindingSet.Bind(BtnGive).For(v => v.interactable).To(vm => vm.BtnGive.Interactable.Value);
			bindingSet.Bind(BtnGive).For(v => v.onClick).To(vm => vm.BtnGive.OnBtn);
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
			BtnBack = null;
			TxtTitle = null;
			BtnGive = null;
			// Drops the reference to the created list along with the widget references.
			LogList = null;
			mData = null;
		}

		public UiBalanceDetailData Data
		{
			get { return mData; }
		}

		UiBalanceDetailData mData
		{
			get
			{
				// Created on first read, so Data never returns null, even after ClearUIComponents.
				return mPrivateData ?? (mPrivateData = new UiBalanceDetailData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
