/*
 * Fills a market row from one staple order and wires its two buttons. BtnBuy pushes the
 * single-purchase dialog and then loads the order into VmShopBuy. BtnBatch loads VmShopBatchBuy
 * first and then pushes its dialog.
 */
using UnityEngine;

namespace QFramework.Example
{
	/// <summary>
	/// View model for one staple listed on the market: buy this order, or buy in batches.
	/// </summary>
	public class VmItemShopStaple : VmBase
	{
		public VmString Icon = new VmString();
		public VmString TxtName = new VmString();
		public VmString TxtPrice = new VmString();
		public VmBtn BtnBuy = new VmBtn();
		public VmBtn BtnBatch = new VmBtn();

		public VmItemShopStaple()
		{
			BtnBuy.DelOnBtn = () =>
			{
				BtnBuy.SetEnable(true);
				BlackBg.Push<UiShopBuy>(UILevel.PopUI, null, UILevel.PopUI);
				VmCenter.GetVm<VmShopBuy>().ShopBuyStaple(mItem as ItemShopStaple);
			};

			BtnBatch.DelOnBtn = () =>
			{
				BtnBatch.SetEnable(true);
				VmCenter.GetVm<VmShopBatchBuy>().UpdateBatch(mItem as ItemShopStaple);
				BlackBg.Push<UiShopBatchBuy>(UILevel.PopUI, null, UILevel.PopUI);
			};
		}

		public override void SetItem(ItemBase val)
		{
			base.SetItem(val);
			ItemShopStaple item = val as ItemShopStaple;
			Icon.Value = item.thumb;
			// The level comes before the name, e.g. level 3 gives "3级" followed by the staple
			// name.
			TxtName.Value = $"{item.staple_level}级{item.staple_name}";
			TxtPrice.Value = $"{item.seller_price}钻石";
		}
	}
}
