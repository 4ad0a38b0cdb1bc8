namespace QFramework.Example
{
	/// <summary>
	/// Result popup of a decompose: a wait state, then the staple gained.
	/// </summary>
	public class VmCompTip : VmBase
	{
		public VmString TxtTitle = new VmString();
		public VmString Icon = new VmString();
		public VmString TxtStatus = new VmString();
		public VmString TxtTips = new VmString();
		public VmBtn BtnClose = new VmBtn();
		public VmBtn BtnOK = new VmBtn();

		public VmCompTip()
		{
			BtnClose.Interactable.Value = false;
			BtnClose.DelOnBtn = () => { BlackBg.Pop(); };
			BtnOK.Interactable.Value = false;
			BtnOK.DelOnBtn = () => { BlackBg.Pop(); };
		}

		/// <summary>
		/// Both buttons stay off until the result arrives.
		/// </summary>
		public void UpdateWaitTip()
		{
			TxtTitle.Value = "分解";
			Icon.Value = "";
			TxtStatus.Value = "分解中";
			TxtTips.Value = "";
			BtnClose.Interactable.Value = false;
			BtnOK.Interactable.Value = false;
		}

		public void UpdateSuccTip(ItemWerehouse item)
		{
			TxtTitle.Value = "分解成功";
			Icon.Value = item.staple_thumb;
			TxtStatus.Value = "<color=#FF5158>恭喜！分解成功！</color>";
			TxtTips.Value = $"获得{item.staple_name}";
			BtnClose.Interactable.Value = true;
			BtnOK.Interactable.Value = true;
		}
	}
}
