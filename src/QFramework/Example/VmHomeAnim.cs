namespace QFramework.Example
{
	/// <summary>
	/// Plays a reward's coin, prosperity and diamond on the home animation layer (UiHomeAnim).
	/// </summary>
	public class VmHomeAnim : VmBase
	{
		public void ShowUi(DataNpcReward reward)
		{
			UiHomeAnim panel = UIKit.OpenPanel<UiHomeAnim>(UILevel.PopUI);
			panel.transform.SetAsLastSibling();
			if (reward.add_coin > 0f)
			{
				panel.MoveCoin(DataMng.Instance.GetCoinRate(reward.add_coin), 5);
			}
			if (reward.add_prosperity > 0)
			{
				panel.MoveProsperity(reward.add_prosperity, 0);
			}
			if (reward.add_diamond > 0)
			{
				panel.MoveDiamond(reward.add_diamond, 0);
			}
		}
	}
}
