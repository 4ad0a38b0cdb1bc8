/*
 * Edits the user's payout account details by binding name, account and ID number inputs to
 * VmMyAliMes. The view model's values are shown in the inputs, and user edits go back to it. One
 * flag, IsInteract, locks all three inputs together. IsCanSave shows or hides the save button,
 * while the button's own Interactable flag controls whether it can be clicked. The values come
 * from whatever VmMyAliMes holds, which its InitVm fills from stored account data.
 */
using QFramework.Example;
using UnityEngine;
using UnityEngine.UI;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using QFramework;

namespace QFramework.Example
{
	public class UiMyAliMesData : UIPanelData
	{
		
	}
	public class UiMyAliMes : UIPanel
	{
		public const string Name = "UiMyAliMes";

		[SerializeField] public InputField InputNameField;
		[SerializeField] public Text TxtName;
		[SerializeField] public InputField InputAccountField;
		[SerializeField] public Text TxtAliAccount;
		[SerializeField] public InputField InputIDNumField;
		[SerializeField] public Text TxtIDNum;
		[SerializeField] public Button BtnSave;

		private UiMyAliMesData mPrivateData = null;

		private BindingSet<UiMyAliMes, VmMyAliMes> bsMyAliMes;
		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiMyAliMesData ?? new UiMyAliMesData();
			// please add init code here
			bsMyAliMes = this.CreateBindingSet<UiMyAliMes, VmMyAliMes>(VmCenter.GetVm<VmMyAliMes>());
			// Naming onEndEdit as the update trigger pushes typed text to the view model when
			// editing finishes, not on every keystroke.
			bsMyAliMes.Bind(InputNameField).For(v=>v.text,v=>v.onEndEdit).To(vm => vm.TxtName.Value);
			bsMyAliMes.Bind(InputAccountField).For(v => v.text, v => v.onEndEdit).To(vm => vm.TxtAccount.Value);
			bsMyAliMes.Bind(InputIDNumField).For(v => v.text, v => v.onEndEdit).To(vm => vm.TxtIDNum.Value);
			bsMyAliMes.Bind(InputNameField).For(v=>v.interactable).To(vm => vm.IsInteract.Value);
			bsMyAliMes.Bind(InputAccountField).For(v => v.interactable).To(vm => vm.IsInteract.Value);
			bsMyAliMes.Bind(InputIDNumField).For(v => v.interactable).To(vm => vm.IsInteract.Value);
			bsMyAliMes.Bind(BtnSave).For(v => v.interactable).To(vm => vm.BtnSave.Interactable.Value);
			bsMyAliMes.Bind(BtnSave).For(v => v.onClick).To(vm => vm.BtnSave.OnBtn);
			// Binding activeSelf hides the whole save button object, so when saving is off the
			// button disappears instead of greying out.
			bsMyAliMes.Bind(BtnSave.gameObject).For((v => v.activeSelf)).To(vm => vm.IsCanSave.Value);
			bsMyAliMes.Build();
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
			InputNameField = null;
			TxtName = null;
			InputAccountField = null;
			TxtAliAccount = null;
			InputIDNumField = null;
			TxtIDNum = null;
			BtnSave = null;
			
			mData = null;
		}
		
		public UiMyAliMesData Data
		{
			get
			{
				return mData;
			}
		}
		
		UiMyAliMesData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiMyAliMesData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
