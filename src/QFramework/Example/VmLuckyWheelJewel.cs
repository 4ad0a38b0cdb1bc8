/*
 * ShowUi pushes the wheel window and fetches its info. A successful reply is cached in
 * DataMng.mInfoJewelDraw and fills the points line and both lists. StartDraw posts a draw and
 * writes the new points into that cache. It then spins the panel to the drawn index and, when the
 * spin ends, sets the diamond total. It reads the cached arr_list, so GetData must have succeeded
 * first.
 */
namespace QFramework.Example
{
	/// <summary>
	/// Diamond wheel of the diamond task "in_lottery": points (earned by inviting friends today)
	/// open the wheel, which turns to the diamonds the server draws.
	/// </summary>
	public class VmLuckyWheelJewel : VmBase
	{
		public VmList mList = new VmList();
		public VmList mInviteList = new VmList();
		public VmString TxtPoint = new VmString();
		public VmBtn BtnStart = new VmBtn();
		public VmBtn BtnInfo = new VmBtn();
		public VmBtn BtnClose = new VmBtn();

		public VmLuckyWheelJewel()
		{
			BtnClose.DelOnBtn = () =>
			{
				BtnClose.SetEnable(true);
				BlackBg.Pop();
			};

			// The cost dialog checks the points and calls StartDraw.
			BtnStart.DelOnBtn = () =>
			{
				BtnStart.SetEnable(true);
				VmCenter.GetVm<VmDlgTipsOnDraw>().ShowUi(DataMng.mInfoJewelDraw.data.integral);
			};

			BtnInfo.DelOnBtn = () =>
			{
				BtnInfo.SetEnable(true);
				VmCenter.GetVm<VmDlgTipsInfoDraw>().ShowUi();
			};
		}

		public void ShowUi()
		{
			BlackBg.Push<UiLuckyWheelJewel>(UILevel.PopUI, null, UILevel.PopUI);
			GetData();
		}

		private async void GetData()
		{
			InfoJewelDraw info = await WebUtil.Instance.RequestPost<InfoJewelDraw>(WebUtil.JewelDrawInfo, "");
			if (info.code == 1)
			{
				DataMng.mInfoJewelDraw = info;
				UpdateVm(info);
			}
		}

		public void UpdateVm(InfoJewelDraw info)
		{
			TxtPoint.Value = $"当前积分：{info.data.user_point}";
			mList.SetListItem<ItemArrList, VmItemJewelWheel>(info.data.arr_list);
			mInviteList.SetListItem<ItemInvite, VmItemStepInvited>(info.data.invite_list);
		}

		public async void StartDraw()
		{
			// The button stays disabled through the request and the spin, so a second draw cannot
			// start. It is re-enabled on a failed reply or when the spin finishes.
			BtnStart.SetEnable(false);
			InfoJewelDrawResult info = await WebUtil.Instance.RequestPost<InfoJewelDrawResult>(WebUtil.JewelDrawGo, "");
			if (info.code != 1)
			{
				BtnStart.SetEnable(true);
				return;
			}
			DataMng.mInfoJewelDraw.data.user_point = info.data.user_point;
			TxtPoint.Value = $"当前积分：{info.data.user_point}";
			UIKit.GetPanel<UiLuckyWheelJewel>().Spin(info.data.index, DataMng.mInfoJewelDraw.data.arr_list.Count, () =>
			{
				BtnStart.SetEnable(true);
				// The server's current_diamond replaces the total rather than num being added to
				// it.
				DataMng.Instance.FJewel = info.data.current_diamond;
				UiCenter.Instance.ShowToast($"恭喜获得{info.data.num}钻石");
			});
		}
	}
}
