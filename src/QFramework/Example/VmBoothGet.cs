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
				// The tutorial goes on once a rent's dialog closes: after the first rent its customer
				// walks in (step 2); after the second the guide shows the start button, which leads on
				// to step 5 (step 4).
				if (2 == DataMng.mUserData.StepCurNovice) SpawnTourist.Ins.GetOneOnNewHand();
				if (4 != DataMng.mUserData.StepCurNovice) return;
				VmNewGuide guide = VmCenter.GetVm<VmNewGuide>();
				guide.ShowStep04();
				guide.BtnStart.DelOnBtn += guide.ShowStep05;
				UIKit.OpenPanel<UiNewGuide>(UILevel.PopUI, null, null, null);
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
