/*
 * A modal notice panel bound to VmNotice. The title and message text, the click handlers and
 * interactable state of both buttons, and the close button's visibility all come from the view
 * model through a binding set built once in OnInit. The other lifecycle hooks do nothing, and
 * ClearUIComponents nulls the serialized references and the data.
 */
namespace QFramework.Example
{
	using UnityEngine.UI;
	using UnityEngine;
	using Loxodon.Framework.Binding;
	using Loxodon.Framework.Binding.Builder;
	using TMPro;


	public class UiNoticeData : UIPanelData
	{
	}

	public class UiNotice : UIPanel
	{
		private BindingSet<UiNotice, VmNotice> bsNotice;
		[SerializeField]
		public TextMeshProUGUI TxtTitle;
		[SerializeField]
		public Button BtnClose;
		[SerializeField]
		public Button BtnOK;
		[SerializeField]
		public Text TxtTip;
		
		public const string Name = "UiNotice";
		private UiNoticeData mPrivateData = null;

		protected override void OnInit(IUIData uiData = null)
		{
			// If uiData is null or not a UiNoticeData, an empty data object is used.
			mData = uiData as UiNoticeData ?? new UiNoticeData();
			bsNotice = this.CreateBindingSet<UiNotice, VmNotice>(VmCenter.GetVm<VmNotice>());
			bsNotice.Bind(TxtTitle).For(v => v.text).To(vm => vm.TxtTitle.Value);
			bsNotice.Bind(TxtTip).For(v => v.text).To(vm => vm.TxtNotice.Value);
			bsNotice.Bind(BtnOK).For(v => v.interactable).To(vm => vm.BtnConfirm.Interactable.Value);
			bsNotice.Bind(BtnOK).For(v => v.onClick).To(vm => vm.BtnConfirm.OnBtn);
			// HasClose shows or hides the whole close button object; its interactable state is
			// bound separately below.
			bsNotice.Bind(BtnClose.gameObject).For(v => v.activeSelf).To(vm => vm.HasClose.Value);
			bsNotice.Bind(BtnClose).For(v => v.interactable).To(vm => vm.BtnClose.Interactable.Value);
			bsNotice.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
			bsNotice.Build();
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
			TxtTitle = null;
			BtnClose = null;
			BtnOK = null;
            TxtTip = null;
            mData = null;
		}
		
		public UiNoticeData Data => mData;
		
		/// <summary>
		/// The getter creates the data lazily; the setter mirrors each value into the base mUIData.
		/// </summary>
		private UiNoticeData mData
		{
			get { return mPrivateData ?? (mPrivateData = new UiNoticeData()); }
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
