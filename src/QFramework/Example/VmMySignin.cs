namespace QFramework.Example
{
	/// <summary>
	/// Sign-in page: the streak so far, the rules and one row per streak reward.
	/// </summary>
	public class VmMySignin : VmBase
	{
		public VmString TxtDays = new VmString();
		public VmString TxtRule = new VmString();
		public VmString TxtDesc = new VmString();
		public VmList mList = new VmList();

		public void UpdateVm(InfoSignIn info)
		{
			TxtDays.Value = $"已连续签到{info.data.days}天";
			TxtRule.Value = info.data.rule_str;
			TxtDesc.Value = info.data.desc_str;
			mList.SetListItem<ItemSignIn, VmItemSignin>(info.data.list);
		}
	}
}
