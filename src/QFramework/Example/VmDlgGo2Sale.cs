namespace QFramework.Example
{
	/// <summary>
	/// Tells that selling is unlocked and leads to the sell view.
	/// </summary>
	public class VmDlgGo2Sale : VmBase
	{
		public VmString TxtTips = new VmString();
		public VmBtn BtnOK = new VmBtn();
		public VmBtn BtnClose = new VmBtn();

		public VmDlgGo2Sale()
		{
			BtnClose.DelOnBtn = () =>
			{
				BtnClose.SetEnable(true);
				BlackBg.Pop();
			};

			BtnOK.DelOnBtn = () =>
			{
				BtnOK.SetEnable(true);
				BlackBg.Pop();
				UiCenter.Instance.ShowSellView();
			};
		}

		public void ShowUi()
		{
			BlackBg.Push<UiDlgGo2Sale>(UILevel.PopUI, null, UILevel.PopUI);
			TxtTips.Value = "售卖功能已解锁，快去售卖小吃吧！";
		}
	}
}
