/*
 * Fills the channel earnings view from one InfoChannelDetail reply: UpdateVm writes each amount
 * with a 元 suffix, plus the member count and description.
 */
namespace QFramework.Example
{
	/// <summary>
	/// Channel earnings from tribute/channel_info.
	/// </summary>
	public class VmChannelDetail : VmBase
	{
		/// <summary>
		/// Amounts read "0元" until the first UpdateVm, not blank.
		/// </summary>
		public VmString TxtTodayMoney = new VmString("0元");
		public VmString TxtYesterdayMoney = new VmString("0元");
		public VmString TxtAllMoney = new VmString("0元");
		public VmString TxtChannelNum = new VmString();
		public VmString TxtDesc = new VmString();

		public void UpdateVm(InfoChannelDetail info)
		{
			TxtTodayMoney.Value = string.Format("{0}元", info.data.today_money);
			TxtYesterdayMoney.Value = string.Format("{0}元", info.data.yesterday_money);
			TxtAllMoney.Value = string.Format("{0}元", info.data.all_money);
			TxtChannelNum.Value = string.Format("渠道人数：{0}人", info.data.channel_num);
			TxtDesc.Value = info.data.desc;
		}
	}
}
