/*
 * Empty panel data type for the coin log panel; it holds no fields.
 */
namespace QFramework.Example
{
	public class UiFriCoinLogData : UIPanelData
	{
		public UiFriCoinLogData()
		{
		}
	}
}
