/*
 * Spin counts come from DataMng.Instance.MyLuckWheelData, the same data UpdateVm draws into the
 * list and the count. A start tap with spins left posts a draw. With none left, it offers the
 * video tip while videos remain, or shows a toast otherwise. A successful draw lowers the local
 * count and finds the prize's slot by id. It spins the panel there and applies the prize after the
 * spin.
 */
using UnityEngine;

namespace QFramework.Example
{
	/// <summary>
	/// Lucky wheel: free spins (lottery_number) turn the wheel to the prize the server draws;
	/// with none left, a video adds more (UiLuckyWheelTip).
	/// </summary>
	public class VmLuckyWheelView : VmBase
	{
		public VmList mList = new VmList();
		public VmString TxtNum = new VmString();
		public VmBtn BtnStart = new VmBtn();
		public VmBtn BtnClose = new VmBtn();

		public VmLuckyWheelView()
		{
			BtnClose.DelOnBtn = () =>
			{
				BtnClose.SetEnable(true);
				UIKit.HidePanel<UiLuckyWheelView>();
			};

			BtnStart.DelOnBtn = () =>
			{
				LuckWheelData data = DataMng.Instance.MyLuckWheelData;
				if (data != null && data.lottery_number > 0)
				{
					// The button stays disabled here; ReqResult re-enables it on failure or after
					// the spin.
					ReqResult(data);
					return;
				}
				BtnStart.SetEnable(true);
				if (data != null && data.videos_number > 0)
					UiCenter.Instance.ShowLuckWheelTip(data);
				else
					UiCenter.Instance.ShowToast("今日次数已用完，明天再来吧");
			};
		}

		public void ShowUi(UILevel level)
		{
			UiCenter.Instance.ShowLuckyWheelView(level);
		}

		public void UpdateVm(LuckWheelData data)
		{
			mList.SetListItem<ItemLuckWheel, VmItemLuckWheel>(data.list);
			TxtNum.Value = $"剩余次数：{data.lottery_number}";
		}

		private async void ReqResult(LuckWheelData data)
		{
			LuckWheelResult info = await WebUtil.Instance.RequestPost<LuckWheelResult>(WebUtil.LuckWheelResult, "");
			if (info.code != 1)
			{
				BtnStart.SetEnable(true);
				return;
			}
			// The count is lowered locally, e.g. 3 left becomes 2, without refetching the wheel
			// data.
			data.lottery_number--;
			TxtNum.Value = $"剩余次数：{data.lottery_number}";
			int index = data.GetListIndexByID(info.data.result.id);
			UIKit.GetPanel<UiLuckyWheelView>().Spin(index, data.list.Count, () =>
			{
				BtnStart.SetEnable(true);
				ShowResult(info.data);
			});
		}

		/// <summary>
		/// Adds the prize won: coins, diamonds or prosperity.
		/// </summary>
		private void ShowResult(LuckWheelResultData result)
		{
			ItemLuckWheelResult prize = result.result;
			switch (prize.sign)
			{
				case "coin":
					// Coin prizes pass through GetCoinRate before being added, and the toast shows
					// the CoinRate text. Returning here skips the general toast below.
					DataMng.Instance.AddCoin((long)DataMng.Instance.GetCoinRate(prize.num));
					UiCenter.Instance.ShowToast($"恭喜获得{DataMng.Instance.CoinRate(prize.num)}{prize.name}");
					return;
				case "diamond":
					DataMng.Instance.FJewel += (long)prize.num;
					break;
				case "prosperity":
					DataMng.Instance.AddProsperity((int)result.add_prosperity);
					break;
			}
			UiCenter.Instance.ShowToast($"恭喜获得{prize.num}{prize.name}");
		}
	}
}
