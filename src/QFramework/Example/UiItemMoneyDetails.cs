using UnityEngine;
using UnityEngine.UI;
using QFramework;

namespace QFramework.Example
{
	/// <summary>
	/// Row of the balance and diamond log (UiBalanceDetail, loaded by LogDataMgr): the remark, the
	/// time of the change and the change as the server writes it.
	/// </summary>
	public class UiItemMoneyDetails : UIElement
	{
		[SerializeField] public Text TxtRemark;
		[SerializeField] public Text TxtTime;
		[SerializeField] public Text TxtNum;

		public override string ComponentName
		{
			get { return "UiItemMoneyDetails"; }
		}

		public override void SetItemData(ItemBase itemData, int itemIndex)
		{
			base.SetItemData(itemData, itemIndex);
			ItemMoneyDetails details = itemData as ItemMoneyDetails;
			if (details != null)
			{
				TxtRemark.text = details.remark;
				TxtTime.text = CLMath.LongDateTimeToDateTimeString(details.create_time, "yyyy-MM-dd HH:mm");
				TxtNum.text = details.change_money;
			}
		}
	}
}
