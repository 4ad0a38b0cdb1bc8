namespace QFramework.Example
{
	/// <summary>
	/// Channel upgrade request dialog: WebCenter.AsyncApplyChannel shows it waiting, then done or
	/// failed with the server's message.
	/// </summary>
	public class VmApplyChannel : VmBase
	{
		public VmString TxtTip = new VmString();
		public VmBtn BtnOK = new VmBtn();
		public VmBtn BtnClose = new VmBtn();

		public VmApplyChannel()
		{
			BtnOK.DelOnBtn = () =>
			{
				BtnOK.SetEnable();
				BlackBg.Pop();
			};
			BtnClose.DelOnBtn = () =>
			{
				BtnClose.SetEnable();
				BlackBg.Pop();
			};
		}

		public void UpdateWaitVm()
		{
			TxtTip.Value = "正在提交申请...";
			BtnOK.SetEnable(false);
		}

		public void UpdateDoneVm()
		{
			TxtTip.Value = "申请已提交，请耐心等待审核。";
			BtnOK.SetEnable();
		}

		public void UpdateFailVm(string msg)
		{
			TxtTip.Value = msg;
			BtnOK.SetEnable();
		}
	}
}
