namespace QFramework
{
	/// <summary>
	/// A view model whose list loads page by page: page is the next page to ask for (from 1), size the
	/// rows a page, MaxPage the page count the server last gave. page1..3 and MaxPage1..3 are the
	/// same for views with up to three tabs.
	/// </summary>
	public class VmPage : VmBase
	{
		public int size = 10;

		public int page = 1;
		public int MaxPage;

		public int page1 = 1;
		public int MaxPage1;
		public int page2 = 1;
		public int MaxPage2;
		public int page3 = 1;
		public int MaxPage3;

		/// <summary>
		/// Back to the first page of every tab, as on a fresh open.
		/// </summary>
		public void InitPageValue()
		{
			page = page1 = page2 = page3 = 1;
			MaxPage = MaxPage1 = MaxPage2 = MaxPage3 = 0;
		}
	}
}
