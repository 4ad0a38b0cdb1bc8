namespace QFramework.Example
{
	/// <summary>
	/// The text of the toast (UiCenter.ShowToast).
	/// </summary>
	public class VmToast : VmBase
	{
		public VmString TxtTips = new VmString();
	}
}
