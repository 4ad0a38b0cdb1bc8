using System;

namespace QFramework.Example
{
	/// <summary>
	/// View model for the decompose dialog: one food is broken down into its staple.
	/// </summary>
	public class VmCompose : VmBase
	{
		public VmString TxtTitle = new VmString();
		public VmString IconLeft = new VmString();
		public VmString IconRight = new VmString();
		public VmString TxtLeftName = new VmString();
		public VmString TxtRightName = new VmString();
		public VmString TxtTips = new VmString();

		public VmBtn BtnClose = new VmBtn();
		public VmBtn BtnConfirm = new VmBtn();

		public VmInt Index = new VmInt(0);

		private ItemWerehouse mItem;

		public VmCompose()
		{
			BtnClose.DelOnBtn = () =>
			{
				BtnClose.SetEnable(true);
				BlackBg.Pop();
			};

			// Pops the dialog before the request, as the compose dialog does.
			BtnConfirm.DelOnBtn = () =>
			{
				BlackBg.Pop();
				UiCenter.Instance.DecomposeFood(mItem, Index.Value, BtnConfirm);
			};
		}

		public void UpdateVmDecomp(ItemWerehouse item)
		{
			mItem = item;
			TxtTitle.Value = "分解";
			IconLeft.Value = item.thumb;
			IconRight.Value = item.staple_thumb;
			TxtLeftName.Value = item.goods_name ?? "";
			TxtRightName.Value = item.staple_name ?? "";
			TxtTips.Value = $"分解1个{item.goods_name}可获得{item.staple_name}";
			BtnConfirm.Interactable.Value = true;
			GetIndex();
		}

		/// <summary>
		/// Position of the food in the warehouse list, which DecomposeFood updates.
		/// </summary>
		public void GetIndex()
		{
			for (int i = 0; i < DataMng.mWerehouse.data.list.Count; i++)
			{
				if (mItem.foods_id == DataMng.mWerehouse.data.list[i].foods_id)
				{
					Index.Value = i;
				}
			}
		}
	}
}
