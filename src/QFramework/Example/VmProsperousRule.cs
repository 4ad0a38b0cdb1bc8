namespace QFramework.Example
{
	/// <summary>
	/// Prosperity rule text (index/introduce), fetched once and kept in DataMng.mProsperousRule.
	/// </summary>
	public class VmProsperousRule : VmBase
	{
		public VmBtn BtnClose = new VmBtn();

		public VmProsperousRule()
		{
			BtnClose.DelOnBtn = () =>
			{
				BtnClose.SetEnable(true);
				BlackBg.Pop();
			};
		}

		/// <summary>
		/// ReqProsperousRule fills the text on its first fetch only, so a later opening takes it from
		/// the kept reply.
		/// </summary>
		public void ShowProsperousRule()
		{
			BlackBg.Push<UiProsperousRule>(UILevel.PopUI, null, UILevel.PopUI);
			if (DataMng.Instance.mProsperousRule.code == 1)
				UIKit.GetPanel<UiProsperousRule>().TxtContent.text = DataMng.Instance.mProsperousRule.data;
			else
				UiCenter.Instance.ReqProsperousRule();
		}
	}
}
