/*
 * Holds the state behind the batch-buy panel: the selected shop staple, a cursor into its
 * batch_arr of purchasable quantities, and the display strings derived from them. UpdateBatch must
 * run first to set mItem and reset the cursor to the first quantity. The minus and add handlers
 * then step the cursor within the array and refresh the quantity and cost texts. The buy handler
 * reads the quantity at the cursor, checks the jewel balance against price times quantity, and
 * sends the request through WebCenter.
 */
using Loxodon.Framework.Binding;
using Loxodon.Framework.Commands;

namespace QFramework.Example
{
    public class VmShopBatchBuy: VmBase
    {
        ItemShopStaple mItem;

        public VmBtn BtnClose = new VmBtn();
        public VmBtn BtnBuy = new VmBtn();
        public VmString IconStaple = new VmString ();
        public VmString TxtStapleName = new VmString ();
        public VmString TxtStapleTip = new VmString ();
        public VmString TxtNum = new VmString ();
        public VmBtn BtnMinus = new VmBtn();
        public VmBtn BtnAdd = new VmBtn();
        /// <summary>
        /// Index into batch_arr, which each handler clamps back into the range 0 to
        /// batch_arr.Length - 1.
        /// </summary>
        VmInt CurIndex = new VmInt(0);
        
        public VmShopBatchBuy()
        {	
	        BtnClose.DelOnBtn = () =>
	        { 
		        BlackBg.Pop();
	        };
	        BtnBuy.DelOnBtn = () =>
	        {
		        // Buy is disabled before the balance check so repeated clicks are ignored. On the
		        // insufficient-balance path it is re-enabled at once. With seller_price 20 and a
		        // quantity of 5, a balance below 100 stops the purchase.
		        BtnBuy.SetEnable(false);
		        int count = DataMng.GetInfoShopStapleList(mItem.staple_type, mItem.staple_level).data.batch_arr[CurIndex.Value];
		        if (DataMng.Instance.FJewel < mItem.seller_price * count)
		        {
			        BtnBuy.SetEnable(true);
			        UiCenter.Instance.ShowToast("钻石不足");
			        return; 
		        }
		        WebCenter.ReqShopBatchBuyStaple(BtnBuy,mItem,count);
	        };
	        BtnMinus.DelOnBtn = () =>
	        {
		        DataShopStaple data = DataMng.GetInfoShopStapleList(mItem.staple_type, mItem.staple_level).data;
		        int[] num = data.batch_arr;
                
		        // At index 0 the cursor drops to -1 and the text still shows num[0]. The next
		        // check then puts it back to 0 and shows a toast.
		        if (CurIndex.Value >= 0)
		        {
			        CurIndex.Value--;
			        TxtNum.Value = $"{num[CurIndex.Value >= 0 ? CurIndex.Value : 0]}个";
		        }
		        if (CurIndex.Value < 0)
		        {
			        CurIndex.Value = 0;
			        UiCenter.Instance.ShowToast("数量不能再低了");
		        }

		        // Cost is the price times the quantity at the clamped cursor. For example, price
		        // 20 and quantity 10 give 200.
		        TxtStapleTip.Value = $"花费：钻石{mItem.seller_price * num[CurIndex.Value]}";
	        };
	        BtnAdd.DelOnBtn = () =>
	        {
		        DataShopStaple data = DataMng.GetInfoShopStapleList(mItem.staple_type, mItem.staple_level).data;
		        int[] num = data.batch_arr;
		        if (CurIndex.Value <= num.Length - 1)
		        {
			        CurIndex.Value++;
			        TxtNum.Value = $"{num[CurIndex.Value <= num.Length-1 ? CurIndex.Value : num.Length-1]}个";
		        }
		        // With three quantities at index 2, the add step moves the cursor to 3 and the
		        // text shows num[2]. This check then clamps it back to 2 and shows a toast.
		        if (CurIndex.Value > num.Length-1)
		        {
			        CurIndex.Value = num.Length-1;
			        UiCenter.Instance.ShowToast("数量不能再高了");
		        }
				
		        TxtStapleTip.Value = $"花费：钻石{mItem.seller_price * num[CurIndex.Value]}";
	        };
        }

        public void UpdateBatch(ItemShopStaple item)
        {
	        mItem = item;
	        CurIndex.Value = 0;

	        DataShopStaple data = DataMng.GetInfoShopStapleList(mItem.staple_type, mItem.staple_level).data;
	        IconStaple.Value = mItem.thumb;
	        TxtStapleName.Value = $"{mItem.staple_level}级{mItem.staple_name}";
	        // Both texts start from batch_arr[0], matching the cursor that was just reset to 0.
	        TxtNum.Value = $"{data.batch_arr[0]}个";
	        TxtStapleTip.Value = $"花费：钻石{mItem.seller_price*data.batch_arr[0]}";
        }
        
        public void BtnReactive()
        {
			BtnClose.Interactable.Value = true;
			BtnBuy.Interactable.Value = true;
        }
        

    }
	
}
