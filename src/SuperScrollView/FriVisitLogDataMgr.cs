/*
 * Loads visit records from "friend/visit_log" into a scroll view, sending VmFriVisitLog's type
 * value along with page1 and size. A refresh replaces the list and sets up pull-to-load after the
 * first response. Load-more appends the next page until page1 reaches MaxPage1. No response is
 * cached in DataMng.
 */
using Newtonsoft.Json;
using QFramework;
using UnityEngine;
namespace SuperScrollView
{
    /// <summary>
    /// 访问记录
    /// </summary>
    public class FriVisitLogDataMgr : ScrollDataMgr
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

            // Zero after the Clear, so rows from a refresh get mId 0, 1, 2 and onward.
            int startCount = mItemDataList.Count;

            var vm = QFramework.Example.VmCenter.GetVm<QFramework.Example.VmFriVisitLog>();

            string url = "friend/visit_log";
            // type is sent on every request, so changing it and refreshing switches the list while
            // page1 stays as it is.
            string parameters = $"type={vm.type.Value}&page={vm.page1}&pagesize={vm.size}&pnum=0";
            UnityEngine.Debug.LogError(parameters);

            var log = await QFramework.Singleton<WebUtil>.Instance.RequestPost<InfoFriVisitLog>(url, ExternMethod.GetJsonArgs(parameters));
            if (log.success)
            {
                // Sets the bound that load-more compares page1 against.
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

            // Runs once, since the flag is cleared right after, and only after the first response
            // is handled.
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
            // Read before the await so appended rows follow on: 10 loaded rows make the next page
            // start at mId 10.
            int startCount = mItemDataList.Count;

            var vm = QFramework.Example.VmCenter.GetVm<QFramework.Example.VmFriVisitLog>();
            // When no page is left, the callback still fires so the pull-to-load UI is released
            // without a request.
            if (vm.page1 >= vm.MaxPage1)
            {
                if (mOnLoadMoreFinished != null)
                {
                    mOnLoadMoreFinished();
                }
                return;
            }
            vm.page1++;
            string url = "friend/visit_log";
            // Carries the advanced page1 and the current type.
            string parameters = $"type={vm.type.Value}&page={vm.page1}&pagesize={vm.size}&pnum=0";
            UnityEngine.Debug.LogError(parameters);

            var log = await QFramework.Singleton<WebUtil>.Instance.RequestPost<InfoFriVisitLog>(url, ExternMethod.GetJsonArgs(parameters));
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
