/*
 * Upgrade dialog whose level text, cost text and two buttons mirror VmBoothUpLevel. Each button
 * gets two bindings: its click goes to the view model's handler, and its interactable flag follows
 * the view model's Interactable value. The view model alone decides when upgrading or closing is
 * allowed. OnOpen brings the panel to the front, and ClearUIComponents releases the widgets.
 */
using UnityEngine;
using UnityEngine.UI;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;

namespace QFramework.Example
{
	public class UiBoothUpLevelData : UIPanelData
	{
	}

	/// <summary>
	/// Booth upgrade dialog, bound to VmBoothUpLevel.
	/// </summary>
	public class UiBoothUpLevel : UIPanel
	{
		public const string Name = "UiBoothUpLevel";

		[SerializeField] public Text TxtLevel;
		[SerializeField] public Text TxtCost;
		[SerializeField] public Button BtnUp;
		[SerializeField] public Button BtnClose;

		private UiBoothUpLevelData mPrivateData = null;
		private BindingSet<UiBoothUpLevel, VmBoothUpLevel> bindingSet;

		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}

		protected override void OnInit(IUIData uiData = null)
		{
			// A null or mistyped argument becomes a new empty UiBoothUpLevelData.
			mData = uiData as UiBoothUpLevelData ?? new UiBoothUpLevelData();
			bindingSet = this.CreateBindingSet<UiBoothUpLevel, VmBoothUpLevel>(VmCenter.GetVm<VmBoothUpLevel>());
			bindingSet.Bind(TxtLevel).For(v => v.text).To(vm => vm.TxtLevel.Value);
			bindingSet.Bind(TxtCost).For(v => v.text).To(vm => vm.TxtCost.Value);
			// BtnUp and BtnClose follow the same pair of bindings, one for the click and one for
			// whether the button can be pressed.
			bindingSet.Bind(BtnUp).For(v => v.onClick).To(vm => vm.BtnUp.OnBtn);
			bindingSet.Bind(BtnUp).For(v => v.interactable).To(vm => vm.BtnUp.Interactable.Value);
			bindingSet.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
			bindingSet.Bind(BtnClose).For(v => v.interactable).To(vm => vm.BtnClose.Interactable.Value);
			// Called once, after the last Bind, so the whole set is built together.
			bindingSet.Build();
		}

		protected override void OnOpen(IUIData uiData = null)
		{
			transform.SetAsLastSibling();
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
			TxtLevel = null;
			TxtCost = null;
			BtnUp = null;
			BtnClose = null;
			mData = null;
		}

		public UiBoothUpLevelData Data
		{
			get { return mData; }
		}

		UiBoothUpLevelData mData
		{
			// After ClearUIComponents sets the backing fields to null, the next read builds a new
			// empty UiBoothUpLevelData.
			get { return mPrivateData ?? (mPrivateData = new UiBoothUpLevelData()); }
			set
			{
				// Writing mUIData as well keeps it and mPrivateData pointing at the same object.
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
