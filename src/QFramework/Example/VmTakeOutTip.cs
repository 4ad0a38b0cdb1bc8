namespace QFramework.Example
{
	/// <summary>
	/// Shown once when the takeout courier is full: the reward kind's icon (set by
	/// UiCenter.GetTakeOutData), an ad for the reward (UiCenter.GetWaiMai) or close.
	/// </summary>
	public class VmTakeOutTip : VmBase
	{
		public VmString Icon = new VmString("jinbi_da");
		public VmBtn BtnClose = new VmBtn();
		public VmBtn BtnWatch = new VmBtn();

		public VmTakeOutTip()
		{
			BtnWatch.DelOnBtn = () =>
			{
				AdsMgr.Instance.ShowAdsForReward(2, (id) => { UiCenter.GetWaiMai(id, BtnWatch); }, BtnWatch);
			};
			// Leaving without the reward sends the courier on.
			BtnClose.DelOnBtn = () =>
			{
				BlackBg.Pop();
				TypeEventSystem.Send<EventEndTakeOut>();
				BtnClose.SetEnable();
			};
		}

		public void ShowUi()
		{
			BlackBg.Push<UiTakeOutTip>(UILevel.PopUI, null, UILevel.PopUI);
			UiCenter.Instance.GetTakeOutData();
		}
	}
}
