namespace QFramework.Example
{
	/// <summary>
	/// A booth was rented (WebCenter.ReqBoothHire).
	/// </summary>
	public class VmBoothGet : VmBase
	{
		public VmString TxtTips = new VmString();
		public VmBtn BtnOk = new VmBtn();

		public VmBoothGet()
		{
			BtnOk.DelOnBtn = () =>
			{
				BlackBg.Pop();
				BtnOk.SetEnable(true);
			};
		}

		public void ShowBoothGet(DataBooth data)
		{
			BlackBg.Push<UiBoothGet>(UILevel.PopUI, null, UILevel.PopUI);
			TxtTips.Value = string.Format("恭喜开启新摊位！\n摊位等级 Lv.{0}", data.level);
			VmCenter.GetVm<VmNewGameMain>().ShowProsperity();
			MonoSingleton<ShopMng>.Instance.UpdateLvUp();
			CL.AudioManager.Ins.PlaySound(CL.AudioManager.AudioType.BooothStartUp);
		}
	}
}
