/*
 * Close and OK both pop this page off BlackBg and re-enable the button that was pressed.
 */
namespace QFramework.Example
{
	public class VmExlporeViewExplainFour : VmBase
	{
		public VmBtn BtnClose = new VmBtn();
		public VmBtn BtnOK = new VmBtn();

		public VmExlporeViewExplainFour()
		{
			BtnClose.DelOnBtn = () =>
			{
				BlackBg.Pop();
				BtnClose.SetEnable(true);
			};
			// The last page: OK ends the chain.
			BtnOK.DelOnBtn = () =>
			{
				BlackBg.Pop();
				BtnOK.SetEnable(true);
			};
		}
	}
}
