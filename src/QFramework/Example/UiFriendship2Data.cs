/*
 * Declares UiFriendship2Data, a panel data type that adds no members.
 */
namespace QFramework.Example
{
	public class UiFriendship2Data : UIPanelData
	{
	}
}
