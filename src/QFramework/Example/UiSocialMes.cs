/*
 * Full-screen UI panel for editing the two social account IDs. Init binds each input field two-way
 * to the shared VmSocialMes strings and binds the save button's click to the model's save handler,
 * which validates and submits. The back button and the two Text fields are held as serialized
 * fields but get no binding here.
 */
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using QFramework;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
	public class UiSocialMesData : UIPanelData
	{
		public UiSocialMesData()
		{
		}
	}
	public class UiSocialMes : UIPanel
	{
		private BindingSet<UiSocialMes, VmSocialMes> bsSocialMes;
		public const string Name = "UiSocialMes";

		[SerializeField] public Button BtnBack;
		[SerializeField] public InputField InputWechatField;
		[SerializeField] public Text TxtWechat;
		[SerializeField] public InputField InputQQField;
		[SerializeField] public Text TxtQQ;
		[SerializeField] public Button BtnSave;
		
		private UiSocialMesData mPrivateData = null;

		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiSocialMesData ?? new UiSocialMesData();
			
			bsSocialMes = this.CreateBindingSet(VmCenter.GetVm<VmSocialMes>());
			
			// The second For argument makes onEndEdit the update trigger. The model therefore
			// receives a value when editing ends rather than on every keystroke, while changes
			// made in the model are still written back to the field's text.
			bsSocialMes.Bind(InputWechatField).For(v => v.text, v => v.onEndEdit).To(vm => vm.TxtWeChatId.Value);
			bsSocialMes.Bind(InputQQField).For(v => v.text, v => v.onEndEdit).To(vm => vm.TxtQqId.Value);
			
			bsSocialMes.Bind(BtnSave).For(v => v.onClick).To(vm => vm.BtnSave.OnBtn);

			bsSocialMes.Build();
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
			BtnBack = null;
			InputWechatField = null;
			TxtWechat = null;
			InputQQField = null;
			TxtQQ = null;
			BtnSave = null;
			mData = null;
		}

		public UiSocialMesData Data => mData;

		/// <summary>
		/// Keeps the base data and the private cache in step; reading after a null assignment
		/// returns a new empty object.
		/// </summary>
		private UiSocialMesData mData
		{
			get { return mPrivateData ?? (mPrivateData = new UiSocialMesData()); }
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
