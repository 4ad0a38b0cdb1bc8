using System.Collections.Generic;

namespace QFramework.Example
{
	/// <summary>
	/// Friend search. TxtSearch is the typed name, TxtSearched the one the shown results came
	/// from; page1/MaxPage1 page the server results. With IsLocal the list shows mFriSearchData
	/// instead of asking the server.
	/// </summary>
	public class VmFriendSearch : VmPage
	{
		public VmString TxtSearch = new VmString("");
		public VmString TxtSearched = new VmString("");
		public bool IsLocal = false;
		public List<ItemFriTributeLog> mFriSearchData = new List<ItemFriTributeLog>();
		public VmBtn BtnClose = new VmBtn();
		public VmBtn BtnSearch = new VmBtn();

		public VmFriendSearch()
		{
			BtnClose.DelOnBtn = () =>
			{
				BtnClose.SetEnable();
				UIKit.ClosePanel<UiFriendSearch>();
			};
			BtnSearch.DelOnBtn = () =>
			{
				// A new search starts from the first page.
				page1 = 1;
				UiCenter.Instance.ReqSearchFriend();
				BtnSearch.SetEnable();
			};
		}
	}
}
