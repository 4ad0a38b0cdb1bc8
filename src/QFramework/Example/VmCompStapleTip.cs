/*
 * Drives the staple compose result popup: UpdateWaitTip clears it and locks both buttons while the
 * request runs, then UpdateSuccTip or UpdateCompFail fills it and unlocks them.
 */
namespace QFramework.Example
{
	/// <summary>
	/// Result popup of a staple compose: a wait state, then success or failure.
	/// </summary>
	public class VmCompStapleTip : VmBase
	{
		public VmString TxtTitle = new VmString();
		public VmString Icon = new VmString();
		public VmString TxtStatus = new VmString();
		public VmString TxtTips = new VmString();
		public VmBtn BtnClose = new VmBtn();
		public VmBtn BtnOK = new VmBtn();

		public VmCompStapleTip()
		{
			// Both buttons start locked, so the popup can't be dismissed before a result; either
			// one only pops the dialog.
			BtnClose.Interactable.Value = false;
			BtnClose.DelOnBtn = () => { BlackBg.Pop(); };
			BtnOK.Interactable.Value = false;
			BtnOK.DelOnBtn = () => { BlackBg.Pop(); };
		}

		public void UpdateWaitTip()
		{
			TxtTitle.Value = "合成";
			// Icon and tips are emptied so the previous result doesn't show while waiting.
			Icon.Value = "";
			TxtStatus.Value = "合成中";
			TxtTips.Value = "";
			BtnClose.Interactable.Value = false;
			BtnOK.Interactable.Value = false;
		}

		/// <summary>
		/// item.level has already been raised to the new level.
		/// </summary>
		public void UpdateSuccTip(ItemStaple item)
		{
			TxtTitle.Value = "合成成功";
			Icon.Value = item.next_thumb;
			TxtStatus.Value = "<color=#FF5158>恭喜！合成成功！</color>";
			TxtTips.Value = $"获得1个{item.level}级{item.title}";
			BtnClose.Interactable.Value = true;
			BtnOK.Interactable.Value = true;
		}

		public void UpdateCompFail(ItemStaple item)
		{
			TxtTitle.Value = "合成失败";
			Icon.Value = item.thumb;
			TxtStatus.Value = "合成失败";
			// For example, loss_num 2 at level 3 reads 损失2个3级 followed by the title.
			TxtTips.Value = $"损失{item.loss_num}个{item.level}级{item.title}";
			BtnClose.Interactable.Value = true;
			BtnOK.Interactable.Value = true;
		}
	}
}
