/*
 * Empty panel data type for the coin gift panel; it carries no fields.
 */
namespace QFramework.Example
{
	public class UiFriCoinGiveData : UIPanelData
	{
		public UiFriCoinGiveData()
		{
		}
	}
}
