using UnityEngine;

namespace QFramework.Example
{
	/// <summary>
	/// View model for the warehouse: the common tab lists the foods (and rare foods) held, the
	/// rare tab lists the staples and fragments that can be composed or traded.
	/// </summary>
	public class VmWarehouse : VmBase
	{
		public VmBtn BtnClose = new VmBtn();
		public VmTog TogCommon = new VmTog(1);
		public VmTog TogRare = new VmTog(2);
		public VmBool isCommon = new VmBool(true);
		public VmBool isRare = new VmBool(false);
		public VmList mList = new VmList();
		public VmList mRareList = new VmList();
		public VmList mStapleList = new VmList();
		public VmBool IsNotice = new VmBool(false);
		public VmString TxtNotice = new VmString();
		public VmString TxtSpecNum = new VmString();

		public VmWarehouse()
		{
			BtnClose.DelOnBtn = () =>
			{
				BtnClose.SetEnable(true);
				BlackBg.Pop();
			};

			// Each tab fetches its list again whenever it turns on.
			TogCommon.DelOnTog = (isOn) =>
			{
				if (isOn)
				{
					isCommon.Value = true;
					isRare.Value = false;
					UiCenter.Instance.GetWarehouseData();
				}
			};

			TogRare.DelOnTog = (isOn) =>
			{
				if (isOn)
				{
					isCommon.Value = false;
					isRare.Value = true;
					UiCenter.Instance.ShowUserStaple();
				}
			};
		}

		public void UpdateVm(Werehouse info)
		{
			mList.SetListItem<ItemWerehouse, VmItemWerehouse>(info.data.list);
			mRareList.SetListItem<ItemWerehouse, VmItemWerehouse>(info.data.rare_list);
			IsNotice.Value = info.data.is_notice;
			TxtNotice.Value = info.data.notice_desc ?? "";
		}

		public void UpdateStaple(Staplehouse info)
		{
			TxtSpecNum.Value = $"特效水饺：{info.data.user_spec_num}个";
		}
	}
}
