/*
 * Popup version of the social account editor, bound to the separate VmSocialMesPop model. Besides
 * the two edit-end input bindings and the save click, it also binds the save button's interactable
 * flag and a close button. This lets the model turn saving back on after a rejected save and
 * handle the dismissal. Open, show, hide and close do no work; all behaviour comes from the
 * bindings built once during init.
 */
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using QFramework;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
	public class UiSocialMesPopupData : UIPanelData
	{
		public UiSocialMesPopupData()
		{
		}
	}
	public class UiSocialMesPopup : UIPanel
	{
		private BindingSet<UiSocialMesPopup, VmSocialMesPop> bsSocialMesPopup;
		public const string Name = "UiSocialMesPopup";

		[SerializeField] public Button BtnClose;
		[SerializeField] public InputField InputWechatField;
		[SerializeField] public Text TxtWechat;
		[SerializeField] public InputField InputQQField;
		[SerializeField] public Text TxtQQ;
		[SerializeField] public Button BtnSave;
		
		private UiSocialMesPopupData mPrivateData = null;

		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiSocialMesPopupData ?? new UiSocialMesPopupData();
			
			bsSocialMesPopup = this.CreateBindingSet(VmCenter.GetVm<VmSocialMesPop>());

			// The inputs push their text to the model when editing ends, and the model also writes
			// back into the fields.
			bsSocialMesPopup.Bind(InputWechatField).For(v => v.text, v => v.onEndEdit)
				.To(vm => vm.TxtWeChatId.Value);
			bsSocialMesPopup.Bind(InputQQField).For(v => v.text, v => v.onEndEdit).To(vm => vm.TxtQqId.Value);

			
			bsSocialMesPopup.Bind(BtnSave).For(v => v.onClick).To(vm => vm.BtnSave.OnBtn);
			// The model sets Interactable back to true when validation fails, and the button's
			// enabled state follows that value.
			bsSocialMesPopup.Bind(BtnSave).For(v=>v.interactable).To(vm=>vm.BtnSave.Interactable.Value);


			bsSocialMesPopup.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
			
			bsSocialMesPopup.Build();
		}

		protected override void OnOpen(IUIData uiData = null)
		{
			
		}
		protected override void OnShow(){}
		protected override void OnHide(){}
		protected override void OnClose()
		{

		}

		protected override void ClearUIComponents()
		{
			BtnClose = null;
			InputWechatField = null;
			TxtWechat = null;
			InputQQField = null;
			TxtQQ = null;
			BtnSave = null;
			mData = null;
		}

		public UiSocialMesPopupData Data => mData;

		/// <summary>
		/// Setting stores the value in both the base data field and the local cache. A null cache
		/// makes the getter create a fresh empty data object.
		/// </summary>
		private UiSocialMesPopupData mData
		{
			get { return mPrivateData ?? (mPrivateData = new UiSocialMesPopupData()); }
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
