using UnityEngine;

namespace QFramework.Example
{
	/// <summary>
	/// The newest unread system notice (WebCenter.AsyncNewNotice). Closing it marks it read and then
	/// runs the caller's callback.
	/// </summary>
	public class VmAnnounce : VmBase
	{
		public VmString TxtTitle = new VmString();
		public VmString TxtContent = new VmString();
		public VmBtn BtnClose = new VmBtn();

		private ItemNotice mNotice;
		private CallBack mCallBack;

		public VmAnnounce()
		{
			BtnClose.DelOnBtn = () =>
			{
				BlackBg.Pop();
				mNotice.is_read = 1;
				ModelUser.Instance.AsyncNoticeRead(mNotice.id, BtnClose);
				mCallBack?.Invoke();
			};
		}

		public void UpdateVm(ItemNotice notice, CallBack callBack)
		{
			mNotice = notice;
			mCallBack = callBack;
			TxtTitle.Value = notice.title;
			TxtContent.Value = notice.content;
			BtnClose.SetEnable(true);
		}
	}
}
