/*
 * Declares an empty data type and a popup whose tip text and two buttons are bound to the
 * VmProsperousAddSuccedTip from VmCenter. OK and Close are separate commands, so the view model
 * decides what each one does.
 */
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
	/// <summary>
	/// Field-less data type used only as the panel's IUIData.
	/// </summary>
	public class UiProsperousAddSuccedTipData : UIPanelData
	{
	}

	/// <summary>
	/// Prosperity gained popup bound to the shared VmProsperousAddSuccedTip.
	/// </summary>
	public class UiProsperousAddSuccedTip : UIPanel
	{
		public const string Name = "UiProsperousAddSuccedTip";

		[SerializeField] public Text TxtTips;
		[SerializeField] public Button BtnOK;
		[SerializeField] public Button BtnClose;

		private UiProsperousAddSuccedTipData mPrivateData;
		BindingSet<UiProsperousAddSuccedTip, VmProsperousAddSuccedTip> bindingSet;

		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}

		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiProsperousAddSuccedTipData ?? new UiProsperousAddSuccedTipData();
			bindingSet = this.CreateBindingSet<UiProsperousAddSuccedTip, VmProsperousAddSuccedTip>(VmCenter.GetVm<VmProsperousAddSuccedTip>());
			// The message is whatever the view model's TxtTips holds; nothing here formats it.
			bindingSet.Bind(TxtTips).For(v => v.text).To(vm => vm.TxtTips.Value);
			// Each button takes its interactable flag and its click command from the view model.
			bindingSet.Bind(BtnOK).For(v => v.interactable).To(vm => vm.BtnOK.Interactable.Value);
			bindingSet.Bind(BtnOK).For(v => v.onClick).To(vm => vm.BtnOK.OnBtn);
			bindingSet.Bind(BtnClose).For(v => v.interactable).To(vm => vm.BtnClose.Interactable.Value);
			bindingSet.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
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
			TxtTips = null;
			BtnOK = null;
			BtnClose = null;
			// Nulling mData through its setter resets both the cache and the base mUIData.
			mData = null;
		}

		public UiProsperousAddSuccedTipData Data
		{
			get { return mData; }
		}

		UiProsperousAddSuccedTipData mData
		{
			// Lazily creates empty data, so Data never returns null.
			get { return mPrivateData ?? (mPrivateData = new UiProsperousAddSuccedTipData()); }
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
