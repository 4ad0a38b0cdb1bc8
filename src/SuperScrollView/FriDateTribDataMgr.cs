/*
 * Fills a scroll view with pages of a tribute ranking from "tribute/user_tribute_rank", filtered
 * by the day count held in VmFriendShipLog.TxtTip. Start runs Init, which calls
 * DoRefreshDataSource to replace the list with the page that page3 currently names.
 * DoLoadMoreDataSource then advances page3 and appends the next page. Both methods store the
 * server's allpage in MaxPage3, which is the bound the load-more guard checks. Both are async
 * void, so callers cannot await them, and the list fills only after the request returns.
 */
namespace SuperScrollView
{
    public class FriDateTribDataMgr : ScrollDataMgr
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

            // Always 0 here because the list was just cleared, so rows from a refresh get mId 0,
            // 1, 2 and onward.
            int startCount = mItemDataList.Count;

            var vm = QFramework.Example.VmCenter.GetVm<QFramework.Example.VmFriendShipLog>();

            string url = "tribute/user_tribute_rank";
            // Refresh does not reset page3; it requests whichever page the view model holds.
            string parameters = $"days={vm.TxtTip.Value}&page={vm.page3}&pagesize={vm.size}&pnum=0";
            UnityEngine.Debug.LogError(parameters);

            var log = await QFramework.Singleton<WebUtil>.Instance.RequestPost<InfoFriTributeLog>(url, ExternMethod.GetJsonArgs(parameters));
            if (log.success)
            {
                // Only the refresh response is cached in DataMng; pages added by load-more are
                // not.
                DataMng.mInfoFriTributeLog = log;
                vm.MaxPage3 = log.data.allpage;
                for (int i = 0; i < log.data.list.Count; ++i)
                {
                    int itemIdx = i + startCount;
                    log.data.list[i].mId = itemIdx;
                    log.data.list[i].mChecked = false;
                    log.data.list[i].mIsExpand = false;
                    mItemDataList.Add(log.data.list[i]);
                }
            }

            // isInit is cleared right after, so the pull-to-load script is set up once, after the
            // first response has been handled.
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
            // Read before the await so new rows continue numbering from the current end: with 20
            // rows loaded, a page of 10 gets mId 20 to 29.
            int startCount = mItemDataList.Count;

            var vm = QFramework.Example.VmCenter.GetVm<QFramework.Example.VmFriendShipLog>();
            // At the last known page the callback still runs without a request, releasing the
            // pull-to-load state; for example, page3 = 5 with MaxPage3 = 5 stops here.
            if (vm.page3 >= vm.MaxPage3)
            {
                if (mOnLoadMoreFinished != null)
                {
                    mOnLoadMoreFinished();
                }
                return;
            }
            vm.page3++;
            string url = "tribute/user_tribute_rank";
            string parameters = $"days={vm.TxtTip.Value}&page={vm.page3}&pagesize={vm.size}&pnum=0";
            UnityEngine.Debug.LogError(parameters);

            var log = await QFramework.Singleton<WebUtil>.Instance.RequestPost<InfoFriTributeLog>(url, ExternMethod.GetJsonArgs(parameters));
            if (log.success)
            {
                vm.MaxPage3 = log.data.allpage;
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
