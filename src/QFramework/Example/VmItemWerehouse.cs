using UnityEngine;

namespace QFramework.Example
{
	/// <summary>
	/// View model for one food held in the warehouse. Only foods of the common list can be
	/// decomposed.
	/// </summary>
	public class VmItemWerehouse : VmBase
	{
		public VmString Icon = new VmString();
		public VmString TxtName = new VmString();
		public VmString TxtNum = new VmString();
		public VmBool IsDecomp = new VmBool(false);
		public VmBtn BtnDecomp = new VmBtn();

		public VmItemWerehouse()
		{
			BtnDecomp.DelOnBtn = () =>
			{
				BtnDecomp.SetEnable(true);
				UiCenter.Instance.ShowDecompose(mItem as ItemWerehouse);
			};
		}

		public override void SetItem(ItemBase val)
		{
			base.SetItem(val);
			ItemWerehouse item = val as ItemWerehouse;
			Icon.Value = item.thumb;
			TxtName.Value = item.goods_name ?? "";
			TxtNum.Value = $"{item.foods_num}个";
			IsDecomp.Value = item.foods_num > 0 && DataMng.mWerehouse.data.list.Contains(item);
		}
	}
}
