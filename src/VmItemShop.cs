/*
 * View model for a shop entry: SetItem copies a ModeItemShop's name, thumbnail, price and goods id
 * into observable values and keeps the model in MS.
 */
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Contexts;
using Loxodon.Framework.Observables;
using UnityEngine;
using QFramework;
using QFramework.Example;

	// Generate Id:578f91b9-8b08-4d4d-8a3f-208f0ea4c3b9
	public class VmItemShop : VmBase
	{
		public ModeItemShop MS;
		public VmString Icon = new VmString();
		public VmString TxtName = new VmString();
		public VmString TxtCost = new VmString();
		public VmBtn BtnBuy = new VmBtn();
		public VmInt GoodsID = new VmInt(0); 

		public override void SetItem(ItemBase val)
		{
			MS = val as ModeItemShop;			
			TxtName.Value = MS.name;
			Icon.Value = MS.thumb;
			TxtCost.Value = $"{MS.price}";
			GoodsID.Value = MS.goods_id;
		}
		/// <summary>
		/// The buy handler is set once here and reads MS at click time, so it uses the item from
		/// the latest SetItem. It opens the purchase dialog and leaves the button enabled.
		/// </summary>
		public VmItemShop()
		{
			BtnBuy.DelOnBtn = () =>
			{
				BlackBg.Push<UiShopBuy>();
				VmCenter.GetVm<VmShopBuy>().ShopBuy(MS);
				BtnBuy.Interactable.Value = true;
			};

		}
	}
