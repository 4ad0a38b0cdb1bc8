using System.Collections.Generic;

namespace QFramework.Example
{
	/// <summary>
	/// Takes the explore rewards home: plays them on UiHomeAnim (UiCenter.GetExlporeRewardData),
	/// closes the draw, ends the explore procedure and sends the explorer on.
	/// </summary>
	public class VmExlporeGetReward : VmBase
	{
		public VmList mList = new VmList();
		public VmBtn BtnGet = new VmBtn();

		public VmExlporeGetReward()
		{
			BtnGet.DelOnBtn = () =>
			{
				UIKit.ClosePanel<UiExlporeGetReward>();
				UIKit.ClosePanel<UiExlporeDrawView>();
				UiCenter.Instance.GetExlporeRewardData(BtnGet);
				PdRiskSelAfter.StepCur = 7;
				TypeEventSystem.Send<EventEndTanXian>();
			};
		}

		public void ShowExlporeExit()
		{
			mList.SetListItem<ItemExlporeExit, VmItemExlporeExitCard>(ListGathered());
		}

		/// <summary>
		/// The coin, diamond and prosperity gathered so far, those above 0.
		/// </summary>
		public static List<ItemExlporeExit> ListGathered()
		{
			List<ItemExlporeExit> list = new List<ItemExlporeExit>();
			if (DataMng.Instance.mExlporeCoin > 0f)
			{
				list.Add(new ItemExlporeExit { type = "coin", number = DataMng.Instance.mExlporeCoin });
			}
			if (DataMng.Instance.mExlporeDiamond > 0f)
			{
				list.Add(new ItemExlporeExit { type = "diamond", number = DataMng.Instance.mExlporeDiamond });
			}
			if (DataMng.Instance.mExlporeProsperity > 0f)
			{
				list.Add(new ItemExlporeExit { type = "prosperity", number = DataMng.Instance.mExlporeProsperity });
			}
			return list;
		}
	}
}
