/*
 * Dialog with a tip text and OK and close buttons, all bound to VmDlgGo2Sale. The view model
 * writes the text, decides whether each button can be pressed and handles both clicks. No
 * lifecycle hook after OnInit does any work.
 */
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
	public class UiDlgGo2SaleData : UIPanelData
	{
	}

	/// <summary>
	/// Dialog bound to the shared VmDlgGo2Sale.
	/// </summary>
	public class UiDlgGo2Sale : UIPanel
	{
		public const string Name = "UiDlgGo2Sale";

		[SerializeField] public Text TxtTips;
		[SerializeField] public Button BtnOK;
		[SerializeField] public Button BtnClose;

		private UiDlgGo2SaleData mPrivateData;
		BindingSet<UiDlgGo2Sale, VmDlgGo2Sale> bindingSet;

		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}

		protected override void OnInit(IUIData uiData = null)
		{
			// A null or mistyped uiData falls back to a new empty UiDlgGo2SaleData.
			mData = uiData as UiDlgGo2SaleData ?? new UiDlgGo2SaleData();
			bindingSet = this.CreateBindingSet<UiDlgGo2Sale, VmDlgGo2Sale>(VmCenter.GetVm<VmDlgGo2Sale>());
			bindingSet.Bind(TxtTips).For(v => v.text).To(vm => vm.TxtTips.Value);
			// Each button has an interactable binding followed by a click binding.
			bindingSet.Bind(BtnOK).For(v => v.interactable).To(vm => vm.BtnOK.Interactable.Value);
			bindingSet.Bind(BtnOK).For(v => v.onClick).To(vm => vm.BtnOK.OnBtn);
			bindingSet.Bind(BtnClose).For(v => v.interactable).To(vm => vm.BtnClose.Interactable.Value);
			bindingSet.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
			// Builds the set after its five bindings.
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
			// Through the setter, null clears both data fields; the getter rebuilds an empty
			// object on the next read.
			mData = null;
		}

		public UiDlgGo2SaleData Data
		{
			get { return mData; }
		}

		UiDlgGo2SaleData mData
		{
			get { return mPrivateData ?? (mPrivateData = new UiDlgGo2SaleData()); }
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
