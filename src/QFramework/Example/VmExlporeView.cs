namespace QFramework.Example
{
	/// <summary>
	/// Explorer entry: explores left today; start opens the card draw at level 1.
	/// </summary>
	public class VmExlporeView : VmBase
	{
		public VmString TxtNum = new VmString();
		public VmString TxtDesc = new VmString();
		public VmBtn BtnStart = new VmBtn();
		public VmBtn BtnClose = new VmBtn();
		public VmBtn BtnHelp = new VmBtn();

		public VmExlporeView()
		{
			// Start stays off until a count reply allows it (UpdateVm).
			BtnStart.SetEnable(false);
			BtnStart.DelOnBtn = () =>
			{
				BlackBg.Pop();
				UiCenter.Instance.ShowExlporeDrawView();
			};
			// Leaving without exploring sends the explorer on.
			BtnClose.DelOnBtn = () =>
			{
				BlackBg.Pop();
				TypeEventSystem.Send<EventEndTanXian>();
				BtnStart.SetEnable(false);
				BtnClose.SetEnable();
			};
			BtnHelp.DelOnBtn = () =>
			{
				// As the explain pages do: the next page replaces this view.
				BlackBg.Pop();
				BlackBg.Push<UiExlporeViewExplainOne>(UILevel.Common);
				BtnHelp.SetEnable();
			};
		}

		public void UpdateVm(DataExlporeNum data)
		{
			TxtNum.Value = string.Format("今日剩余探险次数：{0}/{1}", data.explore_num, data.max_num);
			TxtDesc.Value = data.desc;
			BtnStart.SetEnable(data.explore_num > 0);
		}
	}
}
