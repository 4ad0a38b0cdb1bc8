/*
 * Defines an empty panel-data type and a UIPanel that binds a list and two buttons to the
 * VmExlporeExit from VmCenter. The list control receives its item view models through ListVm. The
 * watch and give-up buttons each forward clicks to OnBtn and follow their Interactable values. All
 * outcomes are decided by the view model; the lifecycle hooks are empty.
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
	public class UiExlporeExitData : UIPanelData
	{
	}

	/// <summary>
	/// A bomb card: the gathered rewards are lost unless an ad relieves the bomb (explore/relieve).
	/// </summary>
	public class UiExlporeExit : UIPanel
	{
		public const string Name = "UiExlporeExit";

		[SerializeField] public CUiList mList;
		[SerializeField] public Button BtnWatch;
		[SerializeField] public Button BtnGiveUp;

		private UiExlporeExitData mPrivateData = null;
		private BindingSet<UiExlporeExit, VmExlporeExit> bindingSet;

		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}

		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiExlporeExitData ?? new UiExlporeExitData();
			bindingSet = this.CreateBindingSet<UiExlporeExit, VmExlporeExit>(VmCenter.GetVm<VmExlporeExit>());
			// CUiList is handed the view model's list object as a whole, so replacing mList.Value
			// is what refreshes the rows.
			bindingSet.Bind(mList).For(v => v.ListVm).To(vm => vm.mList.Value);
			bindingSet.Bind(BtnWatch).For(v => v.onClick).To(vm => vm.BtnWatch.OnBtn);
			bindingSet.Bind(BtnWatch).For(v => v.interactable).To(vm => vm.BtnWatch.Interactable.Value);
			bindingSet.Bind(BtnGiveUp).For(v => v.onClick).To(vm => vm.BtnGiveUp.OnBtn);
			bindingSet.Bind(BtnGiveUp).For(v => v.interactable).To(vm => vm.BtnGiveUp.Interactable.Value);
			// Build turns the declared bindings into live ones, so it has to come after them.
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
			// Only the data object is dropped; the bound controls keep their references.
			mData = null;
		}

		public UiExlporeExitData Data
		{
			get { return mData; }
		}

		UiExlporeExitData mData
		{
			get
			{
				// Recreates an empty data object on demand when the backing field is null.
				return mPrivateData ?? (mPrivateData = new UiExlporeExitData());
			}
			set
			{
				// The base mUIData and the typed field always receive the same value.
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
