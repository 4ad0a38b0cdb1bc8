using SuperScrollView;

namespace QFramework.Example
{
	/// <summary>
	/// Rank view: tab 0 ranks by prosperity, tab 1 by earnings (EmRankType). The rows are loaded
	/// page by page by SuperScrollView.RankDataMgr, which reads type, page1/page2 and size and sets
	/// MaxPage1/MaxPage2 and TxtUserScoreOrCash.
	/// </summary>
	public class VmRankView : VmPage
	{
		public VmInt type = new VmInt((int)EmRankType.All);
		public VmString TxtUserScoreOrCash = new VmString();
		public VmBtn BtnClose = new VmBtn();
		public VmTog TogAll = new VmTog(true);
		public VmTog TogPrimo = new VmTog(false);
		public VmList mList = new VmList();

		public VmRankView()
		{
			BtnClose.DelOnBtn = () =>
			{
				BtnClose.SetEnable(true);
				BlackBg.Pop();
			};

			TogAll.DelOnTog = (isOn) =>
			{
				if (isOn) SelectType(EmRankType.All);
			};

			TogPrimo.DelOnTog = (isOn) =>
			{
				if (isOn) SelectType(EmRankType.Primo);
			};
		}

		/// <summary>
		/// Switches the tab and loads its list again.
		/// </summary>
		private void SelectType(EmRankType rankType)
		{
			if (type.Value == (int)rankType)
				return;
			type.Value = (int)rankType;
			UiRankView panel = UIKit.GetPanel<UiRankView>();
			if (panel != null)
			{
				panel.RankList.isInit = true;
				panel.RankList.DoRefreshDataSource();
			}
		}

		/// <summary>
		/// Older one-shot rank (index/rank with limit 99): the whole list as rows.
		/// </summary>
		public void UpdateVm(InfoRank rank)
		{
			TxtUserScoreOrCash.Value = rank.data.type == (int)EmRankType.All ? "繁荣度" : "累计收益";
			mList.SetListItem<ItemRank, VmItemRank>(rank.data.list);
		}
	}
}
