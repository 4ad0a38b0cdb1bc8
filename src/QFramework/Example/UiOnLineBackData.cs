/*
 * Panel data type that adds no members to UIPanelData.
 */
namespace QFramework.Example
{
	public class UiOnLineBackData : UIPanelData
	{
	}
}
