using CL;

namespace QFramework.Example
{
	/// <summary>
	/// Text tip: InitTxtTip shows the text under a title. OK pops the tip itself when popOnOk is
	/// true, then runs onOk (which may pop it instead).
	/// </summary>
	public class VmTxtTip : VmBase
	{
		public VmString TxtTitle = new VmString();
		public VmString TxtTip = new VmString();
		public VmString TxtBtn = new VmString("确认");
		public VmBtn BtnOK = new VmBtn();

		private CallBack mOnOk;
		private bool mPopOnOk;

		public VmTxtTip()
		{
			BtnOK.DelOnBtn = () =>
			{
				BtnOK.SetEnable();
				if (mPopOnOk)
				{
					BlackBg.Pop();
				}
				mOnOk?.Invoke();
			};
		}

		public void InitTxtTip(string text, string title, CallBack onOk, bool popOnOk, string btnTxt)
		{
			TxtTip.Value = text;
			TxtTitle.Value = title;
			TxtBtn.Value = btnTxt;
			mOnOk = onOk;
			mPopOnOk = popOnOk;
			BlackBg.Push<UiTxtTip>(UILevel.PopUI, null, UILevel.PopUI);
		}
	}
}
