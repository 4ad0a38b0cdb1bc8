namespace QFramework.Example
{
	/// <summary>
	/// Reward dialog with an icon, a number, a title and one OK button. Both buttons close it.
	/// </summary>
	public class VmDlgIconTxtOK : VmBase
	{
		public VmString TxtNum = new VmString();
		public VmString TxtTitle = new VmString();
		public VmString TxtBtn = new VmString();
		public VmString Icon = new VmString();
		public VmBool GoIcon = new VmBool(true);
		public VmBtn BtnClose = new VmBtn();
		public VmBtn BtnOK = new VmBtn();

		public VmDlgIconTxtOK()
		{
			BtnClose.DelOnBtn = () =>
			{
				BlackBg.Pop();
				BtnClose.SetEnable(true);
			};
			BtnOK.DelOnBtn = () =>
			{
				BlackBg.Pop();
				BtnOK.SetEnable(true);
			};
		}
	}
}
