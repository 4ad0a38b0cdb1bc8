namespace QFramework.Example
{
	/// <summary>
	/// Popup of a sell order: waiting while the order is sent, done once it went through.
	/// </summary>
	public class VmSellSuccedTip : VmBase
	{
		public VmBool IsWait = new VmBool(true);
		public VmBool IsDone = new VmBool(false);
		public VmBtn BtnOK = new VmBtn();

		public VmSellSuccedTip()
		{
			BtnOK.DelOnBtn = () =>
			{
				BtnOK.SetEnable(true);
				BlackBg.Pop();
			};
		}

		/// <summary>
		/// Every showing starts in the wait state; the order request sets it done.
		/// </summary>
		public void ResetWait()
		{
			IsWait.Value = true;
			IsDone.Value = false;
		}
	}
}
