namespace QFramework.Example
{
	/// <summary>
	/// Offers a video for more lucky-wheel spins; the text is set by UiCenter.ShowLuckWheelTip.
	/// </summary>
	public class VmLuckyWheelTip : VmBase
	{
		/// <summary>
		/// Ad slot (AdsMgr.IdReward type) of the extra spins.
		/// </summary>
		public const int AdsType = 4;

		public VmString TxtTip = new VmString();
		public VmBtn BtnOK = new VmBtn();
		public VmBtn BtnClose = new VmBtn();

		public VmLuckyWheelTip()
		{
			BtnClose.DelOnBtn = () =>
			{
				BtnClose.SetEnable(true);
				BlackBg.Pop();
			};

			// After the video the spins are reported, and the wheel data is fetched again.
			BtnOK.DelOnBtn = () =>
			{
				AdsMgr.Instance.ShowAdsForReward(AdsType, (id) =>
				{
					BlackBg.Pop();
					WebCenter.ReqLuckWheelAdd(BtnOK, id);
					UiCenter.Instance.GetLuckyWheelData();
				}, BtnOK);
			};
		}
	}
}
