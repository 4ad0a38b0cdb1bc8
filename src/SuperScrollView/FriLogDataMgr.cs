/*
 * Pages the tribute log from "tribute/log" into a scroll view using page1 and MaxPage1 of
 * VmFriendShipLog, the view model whose page2 and page3 pairs are used by the tribute-list and
 * date-ranking managers. A refresh replaces the list with the current page, caches the response in
 * DataMng.mFriendTributeLog and sets up pull-to-load after the first response. Load-more appends
 * later pages until page1 reaches MaxPage1 and reports back through mOnLoadMoreFinished.
 */
using Newtonsoft.Json;
using QFramework;
using UnityEngine;
namespace SuperScrollView
{
    public class FriLogDataMgr : ScrollDataMgr
    {
        void Start()
        {
            Init();
        }
        public void Init()
        {
            UnityEngine.Debug.Log("ScrollView DataSource Init.");
            DoRefreshDataSource();
        }

        // Template: Call this function to refresh data in Scroll View. 
        public override async void DoRefreshDataSource()
        {
            // Clear old data 
            mItemDataList.Clear();

            // Zero after the Clear above, so mId restarts at 0 on every refresh.
            int startCount = mItemDataList.Count;

            var vm = QFramework.Example.VmCenter.GetVm<QFramework.Example.VmFriendShipLog>();

            string url = "tribute/log";
            string parameters = $"page={vm.page1}&pagesize={vm.size}&pnum=0";
            UnityEngine.Debug.LogError(parameters);

            var log = await QFramework.Singleton<WebUtil>.Instance.RequestPost<FriendTributeLog>(url, ExternMethod.GetJsonArgs(parameters));
            if (log.success)
            {
                DataMng.mFriendTributeLog = log;
                // allpage becomes the upper bound that the load-more guard compares page1 with.
                vm.MaxPage1 = log.data.allpage;
                for (int i = 0; i < log.data.list.Count; ++i)
                {
                    int itemIdx = i + startCount;
                    log.data.list[i].mId = itemIdx;
                    log.data.list[i].mChecked = false;
                    log.data.list[i].mIsExpand = false;
                    mItemDataList.Add(log.data.list[i]);
                }
            }

            // Runs once, because the flag is cleared right after, and only after the first
            // response has been handled.
            if (isInit)
            {
                this.transform.GetComponent<PullToLoadMoreScript>().InitPullLoadMoreScripts();
                isInit = false;
            }
            UnityEngine.Debug.Log($">>>>>>>>>>>>>> DoRefreshDataSource() mItemDataList.Count = {mItemDataList.Count}");
        }
        // Template: Call this function to load more data at the end of ScrollView. 
        public override async void DoLoadMoreDataSource()
        {
            // Read before the await so appended rows continue the numbering: with 10 rows loaded,
            // the next page starts at mId 10.
            int startCount = mItemDataList.Count;

            var vm = QFramework.Example.VmCenter.GetVm<QFramework.Example.VmFriendShipLog>();
            // Once page1 has reached MaxPage1, no request is made, but the callback still fires so
            // the pull-to-load UI is released.
            if (vm.page1 >= vm.MaxPage1)
            {
                if (mOnLoadMoreFinished != null)
                {
                    mOnLoadMoreFinished();
                }
                return;
            }
            // Advanced before the request; a failed request steps it back.
            vm.page1++;
            string url = "tribute/log";
            string parameters = $"page={vm.page1}&pagesize={vm.size}&pnum=0";
            UnityEngine.Debug.LogError(parameters);

            var log = await QFramework.Singleton<WebUtil>.Instance.RequestPost<FriendTributeLog>(url, ExternMethod.GetJsonArgs(parameters));
            if (log.success)
            {
                vm.MaxPage1 = log.data.allpage;
                for (int i = 0; i < log.data.list.Count; ++i)
                {
                    int itemIdx = i + startCount;
                    log.data.list[i].mId = itemIdx;
                    log.data.list[i].mChecked = false;
                    log.data.list[i].mIsExpand = false;
                    mItemDataList.Add(log.data.list[i]);
                }
            }
            else vm.page1--;
            // Reset total count
            mTotalDataCount = mItemDataList.Count;
            //Invoke OnLoadMoreFinished after loading done
            if (mOnLoadMoreFinished != null)
            {
                mOnLoadMoreFinished();
            }
            UnityEngine.Debug.Log($">>>>>>>>>>>>>> DoLoadMoreDataSource() mItemDataList.Count = {mItemDataList.Count}");
        }
    }
}
