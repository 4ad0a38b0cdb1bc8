/*
 * Defines an empty panel-data type and a UIPanel that binds a reward list and a claim button to
 * the VmExlporeGetReward from VmCenter. The list gets its rows from the view model's mList value,
 * and the button forwards clicks to OnBtn while following its Interactable value. Lifecycle hooks
 * are empty, so what the panel shows is set entirely through these bindings.
 */
using UnityEngine;
using UnityEngine.UI;
using QFramework;
using CL;
using TMPro;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;

namespace QFramework.Example
{
	public class UiExlporeGetRewardData : UIPanelData
	{
	}

	/// <summary>
	/// The explore rewards gathered so far (UiItemExlporeExitCard rows) and the button that takes them home.
	/// </summary>
	public class UiExlporeGetReward : UIPanel
	{
		public const string Name = "UiExlporeGetReward";

		[SerializeField] public CUiList mList;
		[SerializeField] public Button BtnGet;

		private UiExlporeGetRewardData mPrivateData = null;
		private BindingSet<UiExlporeGetReward, VmExlporeGetReward> bindingSet;

		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}

		protected override void OnInit(IUIData uiData = null)
		{
			// Falls back to a new empty data object when the argument is null or of another type.
			mData = uiData as UiExlporeGetRewardData ?? new UiExlporeGetRewardData();
			bindingSet = this.CreateBindingSet<UiExlporeGetReward, VmExlporeGetReward>(VmCenter.GetVm<VmExlporeGetReward>());
			// The rows come through the view model's list object, so assigning a new one to
			// mList.Value redraws the list.
			bindingSet.Bind(mList).For(v => v.ListVm).To(vm => vm.mList.Value);
			bindingSet.Bind(BtnGet).For(v => v.onClick).To(vm => vm.BtnGet.OnBtn);
			// Interactable follows the view model's flag, which lets it lock the claim button
			// while the claim is in progress.
			bindingSet.Bind(BtnGet).For(v => v.interactable).To(vm => vm.BtnGet.Interactable.Value);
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
			// Releases only the data object; the list and button references remain.
			mData = null;
		}

		public UiExlporeGetRewardData Data
		{
			get { return mData; }
		}

		UiExlporeGetRewardData mData
		{
			get
			{
				// The getter lazily builds an empty data object, so Data stays non-null.
				return mPrivateData ?? (mPrivateData = new UiExlporeGetRewardData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
