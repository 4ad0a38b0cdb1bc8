using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
	/// <summary>
	/// Prosperity milestone tip bound to the shared VmDlgTipsOnProspectAdd.
	/// </summary>
	public class UiDlgTipsOnProspectAdd : UIPanel
	{
		public const string Name = "UiDlgTipsOnProspectAdd";

		[SerializeField] public Text TxtTips;
		[SerializeField] public Button BtnOK;
		[SerializeField] public Button BtnClose;

		private UiDlgTipsOnProspectAddData mPrivateData;
		BindingSet<UiDlgTipsOnProspectAdd, VmDlgTipsOnProspectAdd> bindingSet;

		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}

		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiDlgTipsOnProspectAddData ?? new UiDlgTipsOnProspectAddData();
			bindingSet = this.CreateBindingSet<UiDlgTipsOnProspectAdd, VmDlgTipsOnProspectAdd>(VmCenter.GetVm<VmDlgTipsOnProspectAdd>());
			bindingSet.Bind(TxtTips).For(v => v.text).To(vm => vm.TxtTips.Value);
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
			mData = null;
		}

		public UiDlgTipsOnProspectAddData Data
		{
			get { return mData; }
		}

		UiDlgTipsOnProspectAddData mData
		{
			get { return mPrivateData ?? (mPrivateData = new UiDlgTipsOnProspectAddData()); }
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
