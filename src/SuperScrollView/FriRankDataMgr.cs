/*
 * Shows one of two friend rankings in a scroll view, chosen by VmFriendShipRank.type: 1 posts to
 * "tribute/rank" and 2 posts to "friend/friend_rank", and both responses are read as
 * FriendTributeRank. Refresh and load-more only choose the branch and manage the single
 * page/MaxPage pair that both rankings share. The two Req methods make the request, append rows,
 * update mTotalDataCount and invoke mOnLoadMoreFinished, so a refresh also does this finishing
 * work. For any other type, no request is made.
 */
using Newtonsoft.Json;
using QFramework;
using UnityEngine;
namespace SuperScrollView
{
    public class FriRankDataMgr : ScrollDataMgr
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

            // Zero after the Clear, so the chosen Req method numbers rows from 0.
            int startCount = mItemDataList.Count;

            var vm = QFramework.Example.VmCenter.GetVm<QFramework.Example.VmFriendShipRank>();
            if (1 == vm.type)
            {
                // Awaited so that the pull-to-load setup below runs only after the response has
                // been handled.
                await ReqFriendTributeList(startCount, vm);
            }
            else if (2 == vm.type)
            {
                await ReqFriendCoinList(startCount, vm);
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
            // The list size before the request becomes the first mId of the appended page, e.g. 15
            // rows give mId 15 onward.
            int startCount = mItemDataList.Count;

            var vm = QFramework.Example.VmCenter.GetVm<QFramework.Example.VmFriendShipRank>();
            // A type other than 1 or 2 falls through both branches, so neither a request nor
            // mOnLoadMoreFinished happens.
            if (1 == vm.type)
            {
                // Both rankings test the same page against the same MaxPage, so the bound comes
                // from whichever ranking last answered.
                if (vm.page >= vm.MaxPage)
                {
                    if (mOnLoadMoreFinished != null)
                    {
                        mOnLoadMoreFinished();
                    }
                    return;
                }
                vm.page++;
                await ReqFriendTributeList(startCount, vm);
            }
            else if (2 == vm.type)
            {
                if (vm.page >= vm.MaxPage)
                {
                    if (mOnLoadMoreFinished != null)
                    {
                        mOnLoadMoreFinished();
                    }
                    return;
                }
                vm.page++;
                await ReqFriendCoinList(startCount, vm);
            }
        }
        #region Req
        /// <summary>
        /// Appends one page of the tribute ranking; count is the list size before the call and
        /// becomes the first mId, e.g. count 0 on refresh gives mId 0, 1, 2.
        /// </summary>
        async System.Threading.Tasks.Task ReqFriendTributeList(int count, QFramework.Example.VmFriendShipRank vm)
        {
            string url = "tribute/rank";
            string parameters = $"page={vm.page}&pagesize={vm.size}&pnum=0";
            UnityEngine.Debug.LogError(parameters);
            var rank = await QFramework.Singleton<WebUtil>.Instance.RequestPost<FriendTributeRank>(url, ExternMethod.GetJsonArgs(parameters));
            if (rank.success)
            {
                // Also set on refresh, so switching type and refreshing replaces the bound with
                // the new ranking's page count.
                vm.MaxPage = rank.data.allpage;
                for (int i = 0; i < rank.data.list.Count; ++i)
                {
                    int itemIdx = i + count;
                    rank.data.list[i].mId = itemIdx;
                    rank.data.list[i].mChecked = false;
                    rank.data.list[i].mIsExpand = false;
                    mItemDataList.Add(rank.data.list[i]);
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

        /// <summary>
        /// Same flow as ReqFriendTributeList against the friend ranking endpoint; the response is
        /// still parsed as FriendTributeRank.
        /// </summary>
        async System.Threading.Tasks.Task ReqFriendCoinList(int count, QFramework.Example.VmFriendShipRank vm)
        {
            string url = "friend/friend_rank";
            string parameters = $"page={vm.page}&pagesize={vm.size}&pnum=0";
            UnityEngine.Debug.LogError(parameters);
            var rank = await QFramework.Singleton<WebUtil>.Instance.RequestPost<FriendTributeRank>(url, ExternMethod.GetJsonArgs(parameters));
            if (rank.success)
            {
                vm.MaxPage = rank.data.allpage;
                for (int i = 0; i < rank.data.list.Count; ++i)
                {
                    int itemIdx = i + count;
                    rank.data.list[i].mId = itemIdx;
                    rank.data.list[i].mChecked = false;
                    rank.data.list[i].mIsExpand = false;
                    mItemDataList.Add(rank.data.list[i]);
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
        #endregion
    }
}
