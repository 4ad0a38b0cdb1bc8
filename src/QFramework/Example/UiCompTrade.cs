/*
 * Trade dialog whose staple icon, staple name, tip text, diamond count and four buttons are bound
 * to VmCompTrade through bsCompTrade. The view model receives every button click and sets each
 * button's interactable flag. OnShow calls its BtnReactive on every showing, so the buttons start
 * enabled each time the dialog appears. ClearUIComponents nulls the widget references and the
 * data.
 */
using CL;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
	public class UiCompTradeData : UIPanelData
	{
	}

	/// <summary>
	/// Dialog that lists a staple for sale at a chosen price, bound to the shared VmCompTrade;
	/// same widgets as UiShopBatchBuy.
	/// </summary>
	public class UiCompTrade : UIPanel
	{
		BindingSet<UiCompTrade, VmCompTrade> bsCompTrade;
		public const string Name = "UiCompTrade";

		[SerializeField] public TextMeshProUGUI TxtTitle;
		[SerializeField] public Button BtnClose;
		[SerializeField] public Button BtnOK;
		[SerializeField] public AsyncSpriteLoader IconStaple;
		[SerializeField] public Text TxtStapleName;
		[SerializeField] public Text TxtTardeTip;
		[SerializeField] public Text TxtDiaNum;
		[SerializeField] public Button BtnMinus;
		[SerializeField] public Button BtnAdd;

		private UiCompTradeData mPrivateData = null;

		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}

		protected override void OnInit(IUIData uiData = null)
		{
			// A null or mistyped uiData falls back to a new empty UiCompTradeData.
			mData = uiData as UiCompTradeData ?? new UiCompTradeData();
			bsCompTrade = this.CreateBindingSet<UiCompTrade, VmCompTrade>(VmCenter.GetVm<VmCompTrade>());
			bsCompTrade.Bind(BtnClose).For(v => v.interactable).To(vm => vm.BtnClose.Interactable.Value);
			bsCompTrade.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
			bsCompTrade.Bind(BtnOK).For(v => v.interactable).To(vm => vm.BtnOK.Interactable.Value);
			bsCompTrade.Bind(BtnOK).For(v => v.onClick).To(vm => vm.BtnOK.OnBtn);
			// IconStaple receives only a sprite name from the view model.
			bsCompTrade.Bind(IconStaple).For(v => v.SpriteName).To(vm => vm.IconStaple.Value);
			bsCompTrade.Bind(TxtStapleName).For(v => v.text).To(vm => vm.TxtStapleName.Value);
			// The field TxtTardeTip is bound to the view-model property TxtTradeTip; the two names
			// are spelled differently.
			bsCompTrade.Bind(TxtTardeTip).For(v => v.text).To(vm => vm.TxtTradeTip.Value);
			bsCompTrade.Bind(TxtDiaNum).For(v => v.text).To(vm => vm.TxtDiaNum.Value);
			// BtnMinus and BtnAdd send their clicks to the view model, and their interactable
			// flags follow its values.
			bsCompTrade.Bind(BtnMinus).For(v => v.interactable).To(vm => vm.BtnMinus.Interactable.Value);
			bsCompTrade.Bind(BtnMinus).For(v => v.onClick).To(vm => vm.BtnMinus.OnBtn);
			bsCompTrade.Bind(BtnAdd).For(v => v.interactable).To(vm => vm.BtnAdd.Interactable.Value);
			bsCompTrade.Bind(BtnAdd).For(v => v.onClick).To(vm => vm.BtnAdd.OnBtn);
			// Builds the set once all twelve bindings are declared.
			bsCompTrade.Build();
		}

		protected override void OnOpen(IUIData uiData = null)
		{
		}

		/// <summary>
		/// Turns the buttons back on at every showing; a former listing may have left them off.
		/// </summary>
		protected override void OnShow()
		{
			// Looks up the view model from VmCenter by type, the same lookup OnInit used for the
			// binding set.
			VmCenter.GetVm<VmCompTrade>().BtnReactive();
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
			IconStaple = null;
			TxtStapleName = null;
			TxtTardeTip = null;
			TxtDiaNum = null;
			BtnMinus = null;
			BtnAdd = null;
			// The setter clears both data fields, and the next Data read creates an empty
			// UiCompTradeData.
			mData = null;
		}

		public UiCompTradeData Data
		{
			get { return mData; }
		}

		UiCompTradeData mData
		{
			// Lazy creation keeps Data from ever returning null.
			get { return mPrivateData ?? (mPrivateData = new UiCompTradeData()); }
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
