/*
 * Opens the takeout reward panel and keeps the amount and kind. Get hides the panel and flies the
 * reward home on the animation layer. Both buttons send EventEndTakeOut before hiding the panel.
 */
namespace QFramework.Example
{
	/// <summary>
	/// The takeout reward just won (num of type; "" is coin). Get flies it home; both buttons
	/// send the courier on.
	/// </summary>
	public class VmTakeoutGet : VmBase
	{
		public VmString Icon = new VmString();
		public VmString TxtGetNum = new VmString();
		public VmBtn BtnClose = new VmBtn();
		public VmBtn BtnGet = new VmBtn();

		public float mNumber = 0;
		public string getType = "";

		public VmTakeoutGet()
		{
			BtnClose.DelOnBtn = () =>
			{
				TypeEventSystem.Send<EventEndTakeOut>();
				BtnClose.SetEnable(true);
				UIKit.HidePanel<UiTakeoutGet>();
			};
			BtnGet.DelOnBtn = () =>
			{
				TypeEventSystem.Send<EventEndTakeOut>();
				BtnGet.SetEnable(true);
				UIKit.HidePanel<UiTakeoutGet>();
				ShowAnim();
			};
		}

		public void ShowTakeoutGet(float num, string type)
		{
			UIKit.OpenPanel<UiTakeoutGet>(UILevel.PopUI);
			mNumber = num;
			getType = type;
			Icon.Value = VmEMSView.GetIcon(type);
			// Diamond and prosperity show the raw amount, while any other kind, coin included,
			// shows the amount passed through CoinRate.
			TxtGetNum.Value = VmEMSView.GetName(type) + "+" + (type == "diamond" || type == "prosperity" ? num.ToString() : DataMng.Instance.CoinRate(num).ToString());
		}

		public void ShowAnim()
		{
			var panel = UIKit.OpenPanel<UiHomeAnim>(UILevel.PopUI);
			// As the last sibling, the animation draws over the panels opened before it.
			panel.transform.SetAsLastSibling();
			switch (getType)
			{
				case "diamond":
					panel.MoveDiamond(mNumber, 1);
					break;
				case "prosperity":
					panel.MoveProsperity(mNumber, 1);
					break;
				default:
					// Any kind not named above flies as coin, scaled by GetCoinRate.
					panel.MoveCoin(DataMng.Instance.GetCoinRate(mNumber), 1);
					break;
			}
		}
	}
}
