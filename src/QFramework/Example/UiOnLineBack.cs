/*
 * Binds the offline-return dialog to the VmOnLineBack from VmCenter: two texts and two claim
 * buttons. All their clicks and interactable flags come from the view model, and the panel holds
 * no game logic of its own.
 */
using UnityEngine;
using UnityEngine.UI;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;

namespace QFramework.Example
{
	/// <summary>
	/// Welcome-back dialog with the offline coins, bound to VmOnLineBack.
	/// </summary>
	public class UiOnLineBack : UIPanel
	{
		public const string Name = "UiOnLineBack";

		[SerializeField] public Text TxtCoin;
		[SerializeField] public Text TxtTime;
		[SerializeField] public Button BtnGet;
		[SerializeField] public Button BtnGetDouble;

		private UiOnLineBackData mPrivateData = null;
		private BindingSet<UiOnLineBack, VmOnLineBack> bindingSet;

		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}

		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiOnLineBackData ?? new UiOnLineBackData();
			bindingSet = this.CreateBindingSet<UiOnLineBack, VmOnLineBack>(VmCenter.GetVm<VmOnLineBack>());
			bindingSet.Bind(TxtCoin).For(v => v.text).To(vm => vm.TxtCoin.Value);
			bindingSet.Bind(TxtTime).For(v => v.text).To(vm => vm.TxtTime.Value);
			// Normal and doubled claims are separate commands, each with its own interactable
			// flag, so either can be disabled alone.
			bindingSet.Bind(BtnGet).For(v => v.onClick).To(vm => vm.BtnGet.OnBtn);
			bindingSet.Bind(BtnGet).For(v => v.interactable).To(vm => vm.BtnGet.Interactable.Value);
			bindingSet.Bind(BtnGetDouble).For(v => v.onClick).To(vm => vm.BtnGetDouble.OnBtn);
			bindingSet.Bind(BtnGetDouble).For(v => v.interactable).To(vm => vm.BtnGetDouble.Interactable.Value);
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
			TxtCoin = null;
			TxtTime = null;
			BtnGet = null;
			BtnGetDouble = null;
			// Goes through the mData setter, which clears both the cache and the base mUIData.
			mData = null;
		}

		public UiOnLineBackData Data
		{
			get { return mData; }
		}

		UiOnLineBackData mData
		{
			// Lazily creates empty data, so Data never returns null.
			get { return mPrivateData ?? (mPrivateData = new UiOnLineBackData()); }
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
