namespace QFramework.Example
{
	/// <summary>
	/// A booth upgrade went through (UiCenter.ReqBoothUpStar): its coins are paid and this takes
	/// the place of the upgrade dialog.
	/// </summary>
	public class VmBoothUpStar : VmBase
	{
		public VmString TxtTips = new VmString();
		public VmBtn BtnOk = new VmBtn();

		public VmBoothUpStar()
		{
			BtnOk.DelOnBtn = () =>
			{
				BlackBg.Pop();
				BtnOk.SetEnable(true);
			};
		}

		public void ShowBoothUpStar(DataBooth data)
		{
			DataMng.Instance.AddCoin(-data.level_fee);
			BlackBg.Pop();
			BlackBg.Push<UiBoothUpStar>(UILevel.PopUI, null, UILevel.PopUI);
			TxtTips.Value = string.Format("升级成功！\n摊位等级 Lv.{0}", data.level);
			MonoSingleton<ShopMng>.Instance.UpdateLvUp();
		}
	}
}
