using UnityEngine;
using UnityEngine.UI;
using QFramework;

namespace QFramework.Example
{
	/// <summary>
	/// urlOrHtml 0: strUrl is a page address; otherwise strUrl holds the page's html. showBanner
	/// shows the banner ad under the page, and buttom is the share of the screen height above
	/// which the page ends.
	/// </summary>
	public class UiWebPageData : UIPanelData
	{
		public int urlOrHtml;
		public string title;
		public string strUrl;
		public bool showBanner;
		public float buttom = 1f;
	}

	/// <summary>
	/// Web page screen (agreements, help articles, activities), pushed through Navigation, whose
	/// back bar closes it. The page itself is the address or html the data names.
	/// </summary>
	public class UiWebPage : UIPanel
	{
		public const string Name = "UiWebPage";

		[SerializeField]
		public Text TxtTitle;
		[SerializeField]
		public Text TxtPage;

		private UiWebPageData mPrivateData = null;

		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}

		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiWebPageData ?? new UiWebPageData();
		}

		/// <summary>
		/// The panel is reused, so each open shows the page its own data names.
		/// </summary>
		protected override void OnOpen(IUIData uiData = null)
		{
			if (uiData is UiWebPageData data)
			{
				mData = data;
			}
			TxtTitle.text = mData.title;
			TxtPage.text = mData.strUrl;
			if (mData.showBanner)
			{
				AdsMgr.Instance.ShowBanner();
			}
		}

		protected override void OnShow()
		{
		}

		protected override void OnHide()
		{
			if (mData.showBanner)
			{
				AdsMgr.Instance.HideBanner();
			}
		}

		protected override void OnClose()
		{
		}

		protected override void ClearUIComponents()
		{
			TxtTitle = null;
			TxtPage = null;
			mData = null;
		}

		public UiWebPageData Data
		{
			get { return mData; }
		}

		UiWebPageData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiWebPageData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
