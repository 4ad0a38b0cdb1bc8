namespace QFramework.Example
{
	/// <summary>
	/// Bind-my-inviter pop-up: the player types the inviter's invite code.
	/// </summary>
	public class VmMyBind : VmBase
	{
		public VmString TxtCode = new VmString();
		public VmBtn BtnBind = new VmBtn();
		public VmBtn BtnClose = new VmBtn();

		public VmMyBind()
		{
			BtnBind.DelOnBtn = () =>
			{
				if (TxtCode.Value.IsNullOrEmpty())
				{
					Singleton<UiCenter>.Instance.ShowToast("请输入邀请码");
					BtnBind.SetEnable(true);
					return;
				}
				// The request re-enables the button and pops this pop-up on success.
				Singleton<UiCenter>.Instance.ReqBindUser(TxtCode.Value, BtnBind);
			};
			BtnClose.DelOnBtn = () =>
			{
				BlackBg.Pop();
				BtnClose.SetEnable(true);
			};
		}

		public void UpdateInit()
		{
			TxtCode.Value = "";
			BtnBind.SetEnable(true);
		}
	}
}
