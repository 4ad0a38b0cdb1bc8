/*
 * Copies one sell-log entry into display strings. A missing title or status becomes empty text,
 * and the price gets the yuan suffix.
 */
namespace QFramework.Example
{
	/// <summary>
	/// View model for one line of the sell log.
	/// </summary>
	public class VmItemSellDetail : VmBase
	{
		public VmString TxtTitle = new VmString();
		public VmString TxtPrice = new VmString();
		public VmString TxtTime = new VmString();
		public VmString TxtStatus = new VmString();

		public override void SetItem(ItemBase val)
		{
			base.SetItem(val);
			ItemSellLog item = val as ItemSellLog;
			TxtTitle.Value = item.title ?? "";
			TxtPrice.Value = $"{item.price}元";
			// The format keeps minutes and drops seconds.
			TxtTime.Value = CLMath.LongDateTimeToDateTimeString(item.create_time, "yyyy-MM-dd HH:mm");
			TxtStatus.Value = item.status_desc ?? "";
		}
	}
}
