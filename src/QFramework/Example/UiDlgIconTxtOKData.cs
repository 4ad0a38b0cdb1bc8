namespace QFramework.Example
{
	/// <summary>
	/// Carries no fields; the dialog is filled through VmDlgIconTxtOK.
	/// </summary>
	public class UiDlgIconTxtOKData : UIPanelData
	{
	}
}
