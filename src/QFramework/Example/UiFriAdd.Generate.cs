/*
 * Declares the add-friend panel's serialized widgets. OnInit binds the close button, the OK button
 * and the ID input field to the VmFriAdd model. TxtTitle and TxtTip are serialized and cleared but
 * not bound here.
 */
using UnityEngine;
using UnityEngine.UI;
using Loxodon.Framework.Binding;

namespace QFramework.Example
{
	public partial class UiFriAdd
	{
		public const string Name = "UiFriAdd";
		
		[SerializeField]
		public TMPro.TextMeshProUGUI TxtTitle;
		[SerializeField]
		public UnityEngine.UI.Button BtnClose;
		[SerializeField]
		public UnityEngine.UI.Button BtnOK;
		[SerializeField]
		public UnityEngine.UI.Text TxtTip;
		[SerializeField]
		public UnityEngine.UI.InputField InputNameField;
		
		private UiFriAddData mPrivateData = null;

		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}
		
		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiFriAddData ?? new UiFriAddData();
	bsFriAdd = this.CreateBindingSet<UiFriAdd, VmFriAdd>(VmCenter.GetVm<VmFriAdd>());
	bsFriAdd.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
	bsFriAdd.Bind(BtnOK).For(v => v.interactable).To(vm => vm.BtnOk.Interactable.Value);
	bsFriAdd.Bind(BtnOK).For(v => v.onClick).To(vm => vm.BtnOk.OnBtn);
	// The field's text is bound to TxtInputId, with onEndEdit as the event that writes the typed
	// text back, so the model sees the ID once editing ends.
	bsFriAdd.Bind(InputNameField).For(v => v.text,v => v.onEndEdit).To(vm => vm.TxtInputId.Value);
	bsFriAdd.Build();
		}
		
		protected override void ClearUIComponents()
		{
			TxtTitle = null;
			BtnClose = null;
			BtnOK = null;
			TxtTip = null;
			InputNameField = null;
			
			mData = null;
		}
		
		public UiFriAddData Data
		{
			get
			{
				return mData;
			}
		}

		private UiFriAddData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiFriAddData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
