/*
 * A view model for putting a staple item up for sale at a price picked from the item's
 * price_select list. UpdateTrade fills in the icon and name and chooses a starting price index.
 * The minus and add buttons step CurIndex through the list, refresh the diamond text, and show a
 * toast when stepping past either end. OK pops the black background and passes the item, the
 * chosen index and the OK button to UiCenter.CompTrade. BtnReactive re-enables the buttons.
 */
using UnityEngine;
using UniRx;
using DG.Tweening;
using TMPro;
using QFramework;
namespace QFramework.Example
{
	public class VmCompTrade : VmBase
	{
		private ItemStaple mItem;
		
		public VmString IconStaple = new VmString();
		public VmString TxtStapleName = new VmString();
		public VmString TxtDiaNum = new VmString();
		public VmString TxtTradeTip = new VmString();
		public VmBtn BtnMinus = new VmBtn();
		public VmBtn BtnAdd = new VmBtn();
		public VmBtn BtnOK = new VmBtn();
		public VmBtn BtnClose = new VmBtn();
		/// <summary>
		/// An index into mItem.price_select; each click handler clamps it back into the range 0 to
		/// Count-1 before it returns.
		/// </summary>
		VmInt CurIndex = new VmInt(0);
		public VmCompTrade()
		{
			BtnClose.DelOnBtn = () =>
			{
				BlackBg.Pop();
			};
			BtnOK.DelOnBtn = () =>
			{
				BlackBg.Pop();
				// The background is popped before the trade request is sent, and the button is
				// passed along with it.
				UiCenter.Instance.CompTrade(mItem, CurIndex.Value, BtnOK);
			};
			BtnMinus.DelOnBtn = () =>
			{
				BtnMinus.SetEnable(true);
				// At index 0 the value drops to -1, the text shows the price at index 0, and the
				// block below then restores 0 and shows the lower-limit toast.
				if (CurIndex.Value >= 0)
				{
					CurIndex.Value--;
					TxtDiaNum.Value = string.Format("{0}钻石", mItem.price_select[CurIndex.Value >= 0 ? CurIndex.Value : 0]);
				}
				if (CurIndex.Value < 0)
				{
					CurIndex.Value = 0;
					UiCenter.Instance.ShowToast("售价不能再低了");
				}
			};
			BtnAdd.DelOnBtn = () =>
			{
				BtnAdd.SetEnable(true);
				// With five prices at index 4, the value becomes 5, the text shows
				// price_select[4], and the block below then restores 4 and shows the upper-limit
				// toast.
				if (CurIndex.Value <= mItem.price_select.Count-1)
				{
					CurIndex.Value++;
					TxtDiaNum.Value = string.Format("{0}钻石", mItem.price_select[CurIndex.Value <= mItem.price_select.Count-1 ? CurIndex.Value : mItem.price_select.Count-1]);
				}

				if (CurIndex.Value > mItem.price_select.Count-1)
				{
					CurIndex.Value = mItem.price_select.Count-1;
					UiCenter.Instance.ShowToast("售价不能再高了");
				}
			};
		}
		public void UpdateTrade(ItemStaple item)
		{
			mItem = item;
			IconStaple.Value = item.thumb;
			TxtStapleName.Value = item.title;
			// The index starts in the middle (with five prices, index 2), then the loop overrides
			// it with the index of seller_min_price.
			CurIndex.Value = item.price_select.Count / 2;
			TxtDiaNum.Value = string.Format("{0}钻石", item.price_select[item.price_select.Count / 2]);
			// If several entries equal seller_min_price, the last one wins; if none do, the middle
			// index stays.
			for (int i = 0; i < item.price_select.Count; i++)
			{
				if (item.price_select[i] == item.seller_min_price)
				{
					CurIndex.Value = i;
					TxtDiaNum.Value = string.Format("{0}钻石", item.seller_min_price);
				}
			}
			TxtTradeTip.Value = "售卖成功降扣除5%钻石作为手续费。";
		}
		public void BtnReactive()
		{
			BtnClose.Interactable.Value = true;
			BtnOK.Interactable.Value = true;
			// The range checks need mItem, so before UpdateTrade only OK and Close are re-enabled.
			if (mItem != null)
			{	
				BtnMinus.Interactable.Value = CurIndex.Value >= 0 ;
				BtnAdd.Interactable.Value = CurIndex.Value <= mItem.price_select.Count - 1;
			}
		}
	}
}
