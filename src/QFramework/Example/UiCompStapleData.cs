namespace QFramework.Example
{
	/// <summary>
	/// Carries no fields; the compose panel only needs its type.
	/// </summary>
	public class UiCompStapleData : UIPanelData
	{
	}
}
