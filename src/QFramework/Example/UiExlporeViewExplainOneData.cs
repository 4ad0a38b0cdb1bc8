/*
 * Declares the empty panel-data type for the first explore rules page.
 */
namespace QFramework.Example
{
	public class UiExlporeViewExplainOneData : UIPanelData
	{
	}
}
