/*
 * Shows the batch-purchase panel for a shop staple item and wires its widgets to a shared
 * VmShopBatchBuy through Loxodon data bindings. OnInit fetches the view model from VmCenter. It
 * binds each button's click and the buy button's interactable state, binds the icon and text
 * widgets to string values, and then builds the set. OnShow re-enables the view model's buttons
 * every time the panel appears, and ClearUIComponents drops widget references and the panel data.
 */
using System;
using TMPro;
using QFramework;
using UnityEngine;
using UnityEngine.UI;
using CL;
using Object = System.Object;

using Loxodon.Framework.Binding.Builder;
using Loxodon.Framework.Binding.Contexts;
using Loxodon.Framework.Binding.Converters;
using Loxodon.Framework.Binding.Proxy;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Commands;
using Loxodon.Framework.Contexts;
using Loxodon.Framework.Controllers;
using Loxodon.Framework.Views.InputBindings;
using Button = UnityEngine.UI.Button;

namespace QFramework.Example
{
	public class UiShopBatchBuy : UIPanel
	{
		BindingSet<UiShopBatchBuy, VmShopBatchBuy> bsShopBatchBuy;
		public const string Name = "UiShopBatchBuy";
		
		[SerializeField] public TextMeshProUGUI TxtTitle;
		[SerializeField] public Button BtnClose;

		[SerializeField] public Button BtnBuy;
		[SerializeField] public AsyncSpriteLoader IconStaple;
		[SerializeField] public Text TxtStapleName;
		[SerializeField] public Text TxtTardeTip;
		[SerializeField] public Text TxtDiaNum;
		[SerializeField] public Button BtnMinus;
		[SerializeField] public Button BtnAdd;




		protected override void ProcessMsg (int eventId,QMsg msg)
		{
		}
		
		protected override void OnInit (IUIData uiData = null)
		{
			// Any uiData that is not a UiShopBatchBuyData, including null, is replaced by a fresh
			// default instance, and assigning through mData also stores it in the base mUIData.
			mData = uiData as UiShopBatchBuyData ?? new UiShopBatchBuyData();

            // The view model comes from VmCenter rather than being created here, so state set on
            // it elsewhere, for example through UpdateBatch, appears in these bound widgets.
            bsShopBatchBuy = this.CreateBindingSet<UiShopBatchBuy, VmShopBatchBuy>(VmCenter.GetVm<VmShopBatchBuy>());
			bsShopBatchBuy.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
			bsShopBatchBuy.Bind(BtnBuy).For(v => v.interactable).To(vm => vm.BtnBuy.Interactable.Value);
			bsShopBatchBuy.Bind(BtnBuy).For(v => v.onClick).To(vm => vm.BtnBuy.OnBtn);
			bsShopBatchBuy.Bind(IconStaple).For(v => v.SpriteName).To(vm =>vm.IconStaple.Value);
			bsShopBatchBuy.Bind(TxtStapleName).For(v => v.text).To(vm =>vm.TxtStapleName.Value);
			bsShopBatchBuy.Bind(TxtTardeTip).For(v => v.text).To(vm =>vm.TxtStapleTip.Value);
			bsShopBatchBuy.Bind(TxtDiaNum).For(v => v.text).To(vm =>vm.TxtNum.Value);
			
			bsShopBatchBuy.Bind(BtnAdd).For(v => v.onClick).To(vm => vm.BtnAdd.OnBtn);
			bsShopBatchBuy.Bind(BtnMinus).For(v => v.onClick).To(vm => vm.BtnMinus.OnBtn);
			// Every Bind declaration above comes before this Build call, which activates the set.
			bsShopBatchBuy.Build();
		}

		protected override void OnOpen(IUIData uiData =null)
		{
		}

		protected override void OnShow()
		{
			// Runs on every show and turns Close and Buy back to interactable, because the buy
			// handler disables Buy and an earlier purchase attempt may have left it off.
			VmCenter.GetVm<VmShopBatchBuy>().BtnReactive();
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
			BtnBuy = null;
			IconStaple = null;
			TxtStapleName = null;
			TxtTardeTip = null;
			TxtDiaNum = null;
			BtnMinus = null;
			BtnAdd = null;
			// Setting mData to null clears both mUIData and mPrivateData, and the next read of
			// Data then creates a new empty instance.
			mData = null;
		}
		
		public UiShopBatchBuyData Data => mData;
		UiShopBatchBuyData mPrivateData = null;
		UiShopBatchBuyData mData
		{
			// This getter never returns null: the first read creates a default instance and caches
			// it.
			get => mPrivateData ?? (mPrivateData = new UiShopBatchBuyData());
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	
		#region Event

		#endregion
		

	}
}
