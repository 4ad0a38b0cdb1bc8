namespace QFramework.Example
{
	/// <summary>
	/// View model for one line of the older diamond log (UiDiamondDetail).
	/// </summary>
	public class VmItemDiamondDetail : VmBase
	{
		public VmString TxtRemark = new VmString();
		public VmString TxtTime = new VmString();
		public VmString TxtNum = new VmString();

		public override void SetItem(ItemBase val)
		{
			base.SetItem(val);
			ItemDiamondDetail item = val as ItemDiamondDetail;
			TxtRemark.Value = item.remark ?? "";
			TxtTime.Value = CLMath.LongDateTimeToDateTimeString(item.create_time, "yyyy-MM-dd HH:mm");
			// Gains are shown with a plus sign, e.g. 5 gives "+5" and -3 gives "-3".
			TxtNum.Value = item.change_diamond > 0 ? $"+{item.change_diamond}" : $"{item.change_diamond}";
		}
	}
}
