/*
 * Defines an empty panel-data type and a UIPanel that binds a close button and an OK button to the
 * VmExlporeViewExplainFour from VmCenter. Both buttons forward clicks to their OnBtn handlers, and
 * OK also follows the view model's Interactable value. The lifecycle hooks are empty, so the
 * page's behaviour sits entirely in the view model.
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
	public class UiExlporeViewExplainFourData : UIPanelData
	{
	}

	/// <summary>
	/// Last page of the explore rules (after One, Two, Three).
	/// </summary>
	public class UiExlporeViewExplainFour : UIPanel
	{
		public const string Name = "UiExlporeViewExplainFour";

		[SerializeField] public Button BtnClose;
		[SerializeField] public Button BtnOK;

		private UiExlporeViewExplainFourData mPrivateData = null;
		private BindingSet<UiExlporeViewExplainFour, VmExlporeViewExplainFour> bindingSet;

		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}

		protected override void OnInit(IUIData uiData = null)
		{
			// Falls back to a new empty data object when none of the right type is passed.
			mData = uiData as UiExlporeViewExplainFourData ?? new UiExlporeViewExplainFourData();
			bindingSet = this.CreateBindingSet<UiExlporeViewExplainFour, VmExlporeViewExplainFour>(VmCenter.GetVm<VmExlporeViewExplainFour>());
			// Close has no interactable binding, so it keeps the state set in the prefab.
			bindingSet.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
			bindingSet.Bind(BtnOK).For(v => v.onClick).To(vm => vm.BtnOK.OnBtn);
			// OK's interactable flag is driven by the view model, so the view model can hold this
			// page open by disabling it.
			bindingSet.Bind(BtnOK).For(v => v.interactable).To(vm => vm.BtnOK.Interactable.Value);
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
			// Clearing releases only the data object.
			mData = null;
		}

		public UiExlporeViewExplainFourData Data
		{
			get { return mData; }
		}

		UiExlporeViewExplainFourData mData
		{
			get
			{
				// Lazily creates an empty data object, so Data is never null.
				return mPrivateData ?? (mPrivateData = new UiExlporeViewExplainFourData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
