/*
 * Declares UiMillionaireData, a panel data type with no members beyond UIPanelData.
 */
namespace QFramework.Example
{
	public class UiMillionaireData : UIPanelData
	{
	}
}
