/*
 * Fills the sales-log scroll list from "shop/sell_log_v2" in pages tracked on VmSellView. After
 * each successful response vm.page advances, so it names the next page to request, and vm.MaxPage
 * holds the page count the server last reported. A refresh resets paging and replaces the list; a
 * load-more appends the next page until vm.page reaches vm.MaxPage.
 */
using System;
using QFramework;
using QFramework.Example;
using UnityEngine;

namespace SuperScrollView
{
	public class SellDataMgr : ScrollDataMgr
	{
		void Start ()
		{
			Init ();
		}

		public void Init ()
		{
			Debug.Log ("ScrollView DataSource Init.");
			DoRefreshDataSource ();
		}

		public override async void DoRefreshDataSource ()
		{
			// The list is cleared and vm.page goes back to the first page.
			mItemDataList.Clear ();
			int oldDataCount = mItemDataList.Count;

			VmSellView vm = VmCenter.GetVm<VmSellView> ();
			vm.InitPageValue ();
			string parameters = string.Format ("page={0}&pagesize={1}&pnum={2}", vm.page, vm.size, 0);
			Debug.LogError (parameters);
			string url = "shop/sell_log_v2";
			SellDetail data = await (Singleton<WebUtil>.Instance.RequestPost<SellDetail> (url, ExternMethod.GetJsonArgs (parameters)));
			if (data.success)
			{
				vm.MaxPage = data.data.allpage;
				// The page is incremented only on success, so a failed request leaves vm.page
				// unchanged and the next load-more asks for the same page again.
				vm.page++;
				for (int i = 0; i < data.data.list.Count; i++)
				{
					int index = i + oldDataCount;
					data.data.list[i].mId = index;
					data.data.list[i].mChecked = false;
					data.data.list[i].mIsExpand = false;
					mItemDataList.Add (data.data.list[i]);
				}
			}

			if (isInit)
			{
				transform.GetComponent<PullToLoadMoreScript> ().InitPullLoadMoreScripts ();
				isInit = false;
			}

			Debug.Log (string.Format (">>>>>>>>>>>>>> DoRefreshDataSource() mItemDataList.Count = {0}", mItemDataList.Count));
		}

		public override async void DoLoadMoreDataSource ()
		{
			int oldDataCount = mItemDataList.Count;

			VmSellView vm = VmCenter.GetVm<VmSellView> ();
			// Once vm.page reaches the reported count, for example page 3 with MaxPage 3, no
			// request is made and only the callback runs.
			if (vm.page >= vm.MaxPage)
			{
				if (mOnLoadMoreFinished != null)
				{
					mOnLoadMoreFinished ();
				}

				return;
			}

			string parameters = string.Format ("page={0}&pagesize={1}&pnum={2}", vm.page, vm.size, 0);
			Debug.LogError (parameters);
			string url = "shop/sell_log_v2";
			SellDetail data = await (Singleton<WebUtil>.Instance.RequestPost<SellDetail> (url, ExternMethod.GetJsonArgs (parameters)));
			if (data.success)
			{
				vm.MaxPage = data.data.allpage;
				vm.page++;
				for (int i = 0; i < data.data.list.Count; i++)
				{
					// Ids continue from the existing count, so appended items follow the ones
					// already in the list.
					int index = i + oldDataCount;
					data.data.list[i].mId = index;
					data.data.list[i].mChecked = false;
					data.data.list[i].mIsExpand = false;
					mItemDataList.Add (data.data.list[i]);
				}
			}


			// The total and the callback are updated whether or not the request succeeded.
			mTotalDataCount = mItemDataList.Count;
			if (mOnLoadMoreFinished != null)
			{
				mOnLoadMoreFinished ();
			}

			Debug.Log (string.Format (">>>>>>>>>>>>>> DoLoadMoreDataSource() mItemDataList.Count = {0}", mItemDataList.Count));
		}

	}
}
