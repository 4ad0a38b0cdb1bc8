namespace QFramework.Example
{
	/// <summary>
	/// Forced update (PdMustUpdate): the server's update text in the notice dialog, with no close
	/// button; confirm goes to the app update (UiCenter.ShowMustUpdate).
	/// </summary>
	public class VmMustUpdate : VmBase
	{
		public void ShowUi()
		{
			Params data = DataMng.mGlobalParams.data;
			string text = string.IsNullOrEmpty(data.and_update_text) ? data.update_text : data.and_update_text;
			VmCenter.GetVm<VmNotice>().NoticeInit(text, "发现新版本", false, () => { UiCenter.Instance.ShowMustUpdate(); });
		}
	}
}
