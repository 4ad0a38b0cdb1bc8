/*
 * A popup panel that shows trade progress: an item icon, a title, a status line, a tip line, and
 * OK and Close buttons. OnInit gets a VmCompTradeTip from VmCenter and binds each widget property
 * to a field of that view model. Text and interactable states then flow from the view model into
 * the widgets. Button clicks flow back to the view model's OnBtn commands. The other lifecycle
 * hooks are empty, and ClearUIComponents releases the widget references and the panel data.
 */
using UnityEngine;
using UnityEngine.UI;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Contexts;
using Loxodon.Framework.Binding.Builder;
using TMPro;
using CL;
using DG.Tweening;
using Loxodon.Framework.Views;
using QFramework;
namespace QFramework.Example
{
	public class UiCompTradeTipData : UIPanelData
	{
	}

	public class UiCompTradeTip : UIPanel
	{
		public const string Name = "UiCompTradeTip";
		
		[SerializeField]
		public AsyncSpriteLoader IconStaple;
		[SerializeField]
		public Text TxtTradeStatus;
		[SerializeField]
		public Text TxtTardeTip;
		[SerializeField]
		public Button BtnOK;
		[SerializeField]
		public Button BtnClose;
		[SerializeField]
		public TextMeshProUGUI TxtTitle;


		private UiCompTradeTipData mPrivateData;
		BindingSet<UiCompTradeTip, VmCompTradeTip> bsCompTradeTip;
		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}

		protected override void OnInit(IUIData uiData = null)
		{
			// A null or mismatched uiData falls back to a new empty data object; assigning through
			// mData also updates the base mUIData.
			mData = uiData as UiCompTradeTipData ?? new UiCompTradeTipData();
			bsCompTradeTip = this.CreateBindingSet<UiCompTradeTip, VmCompTradeTip>(VmCenter.GetVm<VmCompTradeTip>());
			bsCompTradeTip.Bind(TxtTitle).For(v => v.text).To(vm => vm.TxtTitle.Value);
			bsCompTradeTip.Bind(IconStaple).For(v => v.SpriteName).To(vm => vm.IconStaple.Value);
			bsCompTradeTip.Bind(TxtTradeStatus).For(v => v.text).To(vm => vm.TxtTradeStatus.Value);
			bsCompTradeTip.Bind(TxtTardeTip).For(v => v.text).To(vm => vm.TxtTradeTips.Value);
			bsCompTradeTip.Bind(BtnClose).For(v => v.interactable).To(vm => vm.BtnClose.Interactable.Value);
			bsCompTradeTip.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
			bsCompTradeTip.Bind(BtnOK).For(v => v.interactable).To(vm => vm.BtnOK.Interactable.Value);
			bsCompTradeTip.Bind(BtnOK).For(v => v.onClick).To(vm => vm.BtnOK.OnBtn);
			// The binding set is built after all Bind calls so that the bindings declared above
			// take effect.
			bsCompTradeTip.Build();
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
		

		#region UI Components AutoGenerate

		protected override void ClearUIComponents()
		{
			IconStaple = null;
			TxtTradeStatus = null;
			TxtTardeTip = null;
			BtnOK = null;
			BtnClose = null;
			TxtTitle = null;
			
			mData = null;
		}
		
		public UiCompTradeTipData Data
		{
			get { return mData; }
		}

		UiCompTradeTipData mData
		{
			get
			{
				// The getter creates an empty data object on demand, so Data never returns null,
				// even after ClearUIComponents has set mData to null.
				return mPrivateData ?? (mPrivateData = new UiCompTradeTipData());
			}
			set
			{
				// The base field and the private field are written together so they stay in step.
				mUIData = value;
				mPrivateData = value;
			}
		}
		#endregion
	}
}
