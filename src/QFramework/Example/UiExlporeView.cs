/*
 * Defines an empty panel-data type and a UIPanel that binds close, help and start buttons and two
 * texts to the VmExlporeView from VmCenter. The texts show the view model's TxtNum and TxtDesc
 * strings as they change. Each button forwards clicks to its OnBtn. Only the start button's
 * interactable flag is bound, so the view model can block a start while close and help stay
 * clickable.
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
	public class UiExlporeViewData : UIPanelData
	{
	}

	/// <summary>
	/// Explorer (探险) entry: explores left today (explore/index), start, rules and close.
	/// </summary>
	public class UiExlporeView : UIPanel
	{
		public const string Name = "UiExlporeView";

		[SerializeField] public Button BtnClose;
		[SerializeField] public Button BtnHelp;
		[SerializeField] public Text TxtNum;
		[SerializeField] public Text TxtDesc;
		[SerializeField] public Button BtnStart;

		private UiExlporeViewData mPrivateData = null;
		private BindingSet<UiExlporeView, VmExlporeView> bindingSet;

		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}

		protected override void OnInit(IUIData uiData = null)
		{
			// A null or foreign argument becomes a fresh empty data object.
			mData = uiData as UiExlporeViewData ?? new UiExlporeViewData();
			bindingSet = this.CreateBindingSet<UiExlporeView, VmExlporeView>(VmCenter.GetVm<VmExlporeView>());
			bindingSet.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
			bindingSet.Bind(BtnHelp).For(v => v.onClick).To(vm => vm.BtnHelp.OnBtn);
			// The count text is one-way from the view model, so it updates whenever TxtNum.Value
			// is reassigned.
			bindingSet.Bind(TxtNum).For(v => v.text).To(vm => vm.TxtNum.Value);
			bindingSet.Bind(TxtDesc).For(v => v.text).To(vm => vm.TxtDesc.Value);
			bindingSet.Bind(BtnStart).For(v => v.onClick).To(vm => vm.BtnStart.OnBtn);
			// Only start has a bound interactable flag, so close and help keep whatever
			// interactable state the prefab gives them.
			bindingSet.Bind(BtnStart).For(v => v.interactable).To(vm => vm.BtnStart.Interactable.Value);
			// Build must run after the Bind calls for them to take effect.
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
			// Drops the data object only; serialized controls keep their references.
			mData = null;
		}

		public UiExlporeViewData Data
		{
			get { return mData; }
		}

		UiExlporeViewData mData
		{
			get
			{
				// Recreates an empty data object on demand so that Data is never null.
				return mPrivateData ?? (mPrivateData = new UiExlporeViewData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
