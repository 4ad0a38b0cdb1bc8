/*
 * Fills the ranking scroll list from "index/rank" and keeps two independent pagings in VmRankView,
 * chosen by vm.type: type 0 uses page1 and MaxPage1, and type 1 uses page2 and MaxPage2. A refresh
 * clears the list, requests the current page of the selected type, stores the whole response in
 * DataMng.mRankInfo and records the page count. A load-more checks that count, advances the page
 * and appends the next response. Start runs the refresh once directly; later calls come from the
 * inherited request methods after their one-second delay.
 */
using System;
using QFramework;
using QFramework.Example;
using UnityEngine;

namespace SuperScrollView
{
	public class RankDataMgr : ScrollDataMgr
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
			mItemDataList.Clear ();
			// This is always 0 after the Clear above, so refreshed items get ids 0, 1, 2 and so
			// on.
			int oldDataCount = mItemDataList.Count;


			// The refresh does not reset page1 or page2, so the refreshed list holds only the page
			// those fields name at that moment.
			VmRankView vm = VmCenter.GetVm<VmRankView> ();
			string parameters = "";
			string url = "index/rank";
			// Any type other than 0 or 1 leaves parameters empty, and the request is sent with no
			// paging arguments.
			switch (vm.type.Value)
			{
				case 0:
					vm.TxtUserScoreOrCash.Value = "累计金币收益";
					// The type argument is the inverse of vm.type: type 0 sends type=1, and in
					// case 1 the conditional always gives 0. For example, page1 = 1 and size = 20
					// give "page=1&pagesize=20&pnum=0&type=1".
					parameters = string.Format ("page={0}&pagesize={1}&pnum={2}&type={3}", vm.page1, vm.size, 0,
						vm.type.Value == 0 ? 1 : 0);
					Debug.LogError (parameters);
					break;
				case 1:
					vm.TxtUserScoreOrCash.Value = "累计收益";
					parameters = string.Format ("page={0}&pagesize={1}&pnum={2}&type={3}", vm.page2, vm.size, 0,
						vm.type.Value == 0 ? 1 : 0);
					Debug.LogError (parameters);
					break;
				default:
					break;
			}

			InfoRank data = await (Singleton<WebUtil>.Instance.RequestPost<InfoRank> (url, ExternMethod.GetJsonArgs (parameters)));
			if (data.success)
			{
				// Only the refresh stores the response here; load-more responses are appended to
				// the list but not stored.
				DataMng.mRankInfo = data;
				switch (vm.type.Value)
				{
					case 0:
						vm.MaxPage1 = data.data.allpage;
						break;
					case 1:
						vm.MaxPage2 = data.data.allpage;
						break;
					default:
						break;
				}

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
			VmRankView vm = VmCenter.GetVm<VmRankView> ();
			switch (vm.type.Value)
			{
				case 0:
					// At or past the last reported page no request is made, but the callback still
					// runs.
					if (vm.page1 >= vm.MaxPage1)
					{
						if (mOnLoadMoreFinished != null)
						{
							mOnLoadMoreFinished ();
						}

						return;
					}

					// The page advances before the request. If the request fails it stays
					// advanced, so the next load-more asks for the page after it.
					vm.page1++;
					break;
				case 1:
					if (vm.page2 >= vm.MaxPage2)
					{
						if (mOnLoadMoreFinished != null)
						{
							mOnLoadMoreFinished ();
						}

						return;
					}

					vm.page2++;
					break;
				// For any other type there is no page check, and the request below goes out with
				// empty parameters.
				default:
					break;
			}

			string parameters = "";
			string url = "index/rank";
			switch (vm.type.Value)
			{
				case 0:
					vm.TxtUserScoreOrCash.Value = "累计金币收益";
					parameters = string.Format ("page={0}&pagesize={1}&pnum={2}&type={3}", vm.page1, vm.size, 0,
						vm.type.Value == 0 ? 1 : 0);
					Debug.LogError (parameters);
					break;
				case 1:
					vm.TxtUserScoreOrCash.Value = "累计收益";
					parameters = string.Format ("page={0}&pagesize={1}&pnum={2}&type={3}", vm.page2, vm.size, 0,
						vm.type.Value == 0 ? 1 : 0);
					Debug.LogError (parameters);
					break;
				default:
					break;
			}

			InfoRank data = await (Singleton<WebUtil>.Instance.RequestPost<InfoRank> (url, ExternMethod.GetJsonArgs (parameters)));
			if (data.success)
			{
				switch (vm.type.Value)
				{
					case 0:
						vm.MaxPage1 = data.data.allpage;
						break;
					case 1:
						vm.MaxPage2 = data.data.allpage;
						break;
					default:
						break;
				}

				for (int i = 0; i < data.data.list.Count; i++)
				{
					// Ids continue from the existing count: with 20 items already held, 20 new
					// items get ids 20 to 39.
					int index = i + oldDataCount;
					data.data.list[i].mId = index;
					data.data.list[i].mChecked = false;
					data.data.list[i].mIsExpand = false;
					mItemDataList.Add (data.data.list[i]);
				}
			}


			// This count and the callback below are updated whether or not the request succeeded.
			mTotalDataCount = mItemDataList.Count;


			if (mOnLoadMoreFinished != null)
			{
				mOnLoadMoreFinished ();
			}

			Debug.Log (string.Format (">>>>>>>>>>>>>> DoLoadMoreDataSource() mItemDataList.Count = {0}", mItemDataList.Count));
		}

	}
}
