namespace QFramework.Example
{
	/// <summary>
	/// A bomb card: watching an ad relieves it (explore/relieve) and the draw goes on as after a
	/// reward card; giving up loses what was gathered and ends the explore.
	/// </summary>
	public class VmExlporeExit : VmBase
	{
		public VmList mList = new VmList();
		public VmBtn BtnWatch = new VmBtn();
		public VmBtn BtnGiveUp = new VmBtn();
		/// <summary>
		/// The card that held the bomb.
		/// </summary>
		public int mIndex;

		public VmExlporeExit()
		{
			BtnWatch.DelOnBtn = () =>
			{
				AdsMgr.Instance.ShowAdsForReward(3, (id) =>
				{
					UiCenter.Instance.GetExlporeWatch(BtnWatch, id, null, mIndex);
					UIKit.ClosePanel<UiExlporeExit>();
					// Back to PdRiskSelOne's step 4: on to PdRiskSelAfter as after a reward.
					PdRiskSelOne.StepCur = 4;
				}, BtnWatch);
			};
			BtnGiveUp.DelOnBtn = () =>
			{
				DataMng.Instance.mExlporeCoin = 0f;
				DataMng.Instance.mExlporeDiamond = 0f;
				DataMng.Instance.mExlporeProsperity = 0f;
				UIKit.ClosePanel<UiExlporeExit>();
				UIKit.ClosePanel<UiExlporeDrawView>();
				TypeEventSystem.Send(new EventProcedure { Procedure = typeof(PdRiskIdle) });
				TypeEventSystem.Send<EventEndTanXian>();
				BtnGiveUp.SetEnable();
			};
		}

		public void ShowExlporeExit(int index)
		{
			mIndex = index;
			mList.SetListItem<ItemExlporeExit, VmItemExlporeExitCard>(VmExlporeGetReward.ListGathered());
		}
	}
}
