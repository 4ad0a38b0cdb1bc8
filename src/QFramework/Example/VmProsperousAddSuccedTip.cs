namespace QFramework.Example
{
	/// <summary>
	/// Popup after a prosperity task's ad: the prosperity gained, which is added at once.
	/// </summary>
	public class VmProsperousAddSuccedTip : VmBase
	{
		public VmString TxtTips = new VmString();
		public VmBtn BtnOK = new VmBtn();
		public VmBtn BtnClose = new VmBtn();

		public VmProsperousAddSuccedTip()
		{
			BtnOK.DelOnBtn = () =>
			{
				BtnOK.SetEnable(true);
				BlackBg.Pop();
			};
			BtnClose.DelOnBtn = () =>
			{
				BtnClose.SetEnable(true);
				BlackBg.Pop();
			};
		}

		public void ShowProsperousAddSuccedTip(int reward)
		{
			BlackBg.Push<UiProsperousAddSuccedTip>(UILevel.PopUI, null, UILevel.PopUI);
			TxtTips.Value = $"恭喜获得繁荣度+{reward}";
			DataMng.Instance.AddProsperity(reward);
		}
	}
}
