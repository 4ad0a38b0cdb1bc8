/*
 * Shows the progress of a sell order in a popup: a wait group while the order is pending, then a
 * done group with an OK button, each driven by flags of the shared VmSellSuccedTip fetched from
 * VmCenter. OnInit writes both captions once and builds a single binding set, and OnShow resets
 * the view model's wait state each time the panel appears. The data accessors keep the panel's own
 * data and the base mUIData pointing at the same object.
 */
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
	public class UiSellSuccedTipData : UIPanelData
	{
	}

	/// <summary>
	/// Sell order popup bound to the shared VmSellSuccedTip: a wait group, then a done group with
	/// its OK button.
	/// </summary>
	public class UiSellSuccedTip : UIPanel
	{
		public const string Name = "UiSellSuccedTip";

		[SerializeField] public GameObject GoWait;
		[SerializeField] public GameObject GoDone;
		[SerializeField] public Text TxtWait;
		[SerializeField] public Text TxtDone;
		[SerializeField] public Button BtnOK;

		private UiSellSuccedTipData mPrivateData;
		BindingSet<UiSellSuccedTip, VmSellSuccedTip> bindingSet;

		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}

		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiSellSuccedTipData ?? new UiSellSuccedTipData();
			// Both captions are set here and not bound, so the view model only switches their
			// visibility.
			TxtWait.text = "订单提交中，请稍后";
			TxtDone.text = "出售成功，收益已到账";
			bindingSet = this.CreateBindingSet<UiSellSuccedTip, VmSellSuccedTip>(VmCenter.GetVm<VmSellSuccedTip>());
			// IsWait drives the wait group and its text, while IsDone drives the done group, its
			// text and the OK button, so the view model alone decides which set is visible.
			bindingSet.Bind(GoWait).For(v => v.activeSelf).To(vm => vm.IsWait.Value);
			bindingSet.Bind(GoDone).For(v => v.activeSelf).To(vm => vm.IsDone.Value);
			bindingSet.Bind(TxtWait.gameObject).For(v => v.activeSelf).To(vm => vm.IsWait.Value);
			bindingSet.Bind(TxtDone.gameObject).For(v => v.activeSelf).To(vm => vm.IsDone.Value);
			bindingSet.Bind(BtnOK.gameObject).For(v => v.activeSelf).To(vm => vm.IsDone.Value);
			bindingSet.Bind(BtnOK).For(v => v.interactable).To(vm => vm.BtnOK.Interactable.Value);
			bindingSet.Bind(BtnOK).For(v => v.onClick).To(vm => vm.BtnOK.OnBtn);
			bindingSet.Build();
		}

		protected override void OnOpen(IUIData uiData = null)
		{
		}

		protected override void OnShow()
		{
			// This runs on every show, not once like OnInit, because the shared view model keeps
			// its flags between orders.
			VmCenter.GetVm<VmSellSuccedTip>().ResetWait();
		}

		protected override void OnHide()
		{
		}

		protected override void OnClose()
		{
		}

		protected override void ClearUIComponents()
		{
			GoWait = null;
			GoDone = null;
			TxtWait = null;
			TxtDone = null;
			BtnOK = null;
			mData = null;
		}

		public UiSellSuccedTipData Data
		{
			get { return mData; }
		}

		UiSellSuccedTipData mData
		{
			// Creates empty data on demand, so Data never returns null, even after
			// ClearUIComponents has set it to null.
			get { return mPrivateData ?? (mPrivateData = new UiSellSuccedTipData()); }
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
