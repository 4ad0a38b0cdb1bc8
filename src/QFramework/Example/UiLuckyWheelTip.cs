/*
 * Builds the extra-spin offer pop-up. OnInit wraps the panel data, binds the tip text and the OK
 * and close buttons to the view model taken from VmCenter, and then calls Build. Clicks go to the
 * view model's OnBtn handlers, and the lifecycle overrides here are empty.
 */
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
	public class UiLuckyWheelTipData : UIPanelData
	{
	}

	/// <summary>
	/// Extra-spin offer bound to the shared VmLuckyWheelTip.
	/// </summary>
	public class UiLuckyWheelTip : UIPanel
	{
		public const string Name = "UiLuckyWheelTip";

		[SerializeField] public Text TxtTip;
		[SerializeField] public Button BtnOK;
		[SerializeField] public Button BtnClose;

		private UiLuckyWheelTipData mPrivateData;
		BindingSet<UiLuckyWheelTip, VmLuckyWheelTip> bindingSet;

		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}

		protected override void OnInit(IUIData uiData = null)
		{
			// A null uiData and one of another data type both produce a new empty
			// UiLuckyWheelTipData.
			mData = uiData as UiLuckyWheelTipData ?? new UiLuckyWheelTipData();
			bindingSet = this.CreateBindingSet<UiLuckyWheelTip, VmLuckyWheelTip>(VmCenter.GetVm<VmLuckyWheelTip>());
			bindingSet.Bind(TxtTip).For(v => v.text).To(vm => vm.TxtTip.Value);
			bindingSet.Bind(BtnOK).For(v => v.interactable).To(vm => vm.BtnOK.Interactable.Value);
			bindingSet.Bind(BtnOK).For(v => v.onClick).To(vm => vm.BtnOK.OnBtn);
			bindingSet.Bind(BtnClose).For(v => v.interactable).To(vm => vm.BtnClose.Interactable.Value);
			bindingSet.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
			// The bindings declared above take effect only from this call on.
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
			TxtTip = null;
			BtnOK = null;
			BtnClose = null;
			// Assigning through the setter sets mUIData to null as well; the next read of Data
			// creates a new instance.
			mData = null;
		}

		public UiLuckyWheelTipData Data
		{
			get { return mData; }
		}

		UiLuckyWheelTipData mData
		{
			// Lazy creation stores the instance only in mPrivateData, so Data stays non-null after
			// a clear.
			get { return mPrivateData ?? (mPrivateData = new UiLuckyWheelTipData()); }
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
