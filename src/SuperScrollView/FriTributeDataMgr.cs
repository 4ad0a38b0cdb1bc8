/*
 * Pages the tribute log list from "tribute/loglist" into a scroll view, using page2 and MaxPage2
 * of the shared VmFriendShipLog. A refresh replaces the list with the current page and caches the
 * response in DataMng.mInfoFriTributeLog, the same field the date-ranking manager writes, so
 * whichever refresh finishes last is the one kept. Pull-to-load is set up after the first
 * response. Load-more appends the next page and reports back through mOnLoadMoreFinished.
 */
using Newtonsoft.Json;
using QFramework;
using UnityEngine;
namespace SuperScrollView
{
    public class FriTributeDataMgr : ScrollDataMgr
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

            // Zero after the Clear, so mId restarts at 0 on every refresh.
            int startCount = mItemDataList.Count;

            var vm = QFramework.Example.VmCenter.GetVm<QFramework.Example.VmFriendShipLog>();

            string url = "tribute/loglist";
            // Refresh does not reset page2; it asks for whatever page the view model holds.
            string parameters = $"page={vm.page2}&pagesize={vm.size}&pnum=0";
            UnityEngine.Debug.LogError(parameters);

            var log = await QFramework.Singleton<WebUtil>.Instance.RequestPost<InfoFriTributeLog>(url, ExternMethod.GetJsonArgs(parameters));
            if (log.success)
            {
                DataMng.mInfoFriTributeLog = log;
                // The server's page count becomes the bound that load-more checks page2 against.
                vm.MaxPage2 = log.data.allpage;
                for (int i = 0; i < log.data.list.Count; ++i)
                {
                    int itemIdx = i + startCount;
                    log.data.list[i].mId = itemIdx;
                    log.data.list[i].mChecked = false;
                    log.data.list[i].mIsExpand = false;
                    mItemDataList.Add(log.data.list[i]);
                }
            }

            // Cleared right after, so the pull-to-load script is initialised a single time.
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
            // Read before the await so appended rows keep numbering on: 30 loaded rows make the
            // next page start at mId 30.
            int startCount = mItemDataList.Count;

            var vm = QFramework.Example.VmCenter.GetVm<QFramework.Example.VmFriendShipLog>();
            // For example, page2 = 4 with MaxPage2 = 4 ends here, firing the callback without a
            // request.
            if (vm.page2 >= vm.MaxPage2)
            {
                if (mOnLoadMoreFinished != null)
                {
                    mOnLoadMoreFinished();
                }
                return;
            }
            vm.page2++;
            string url = "tribute/loglist";
            string parameters = $"page={vm.page2}&pagesize={vm.size}&pnum=0";
            UnityEngine.Debug.LogError(parameters);

            var log = await QFramework.Singleton<WebUtil>.Instance.RequestPost<InfoFriTributeLog>(url, ExternMethod.GetJsonArgs(parameters));
            if (log.success)
            {
                vm.MaxPage2 = log.data.allpage;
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
