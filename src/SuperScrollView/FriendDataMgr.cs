/*
 * Lists invited friends from "tribute/friends" in three tabs chosen by VmFriendMyInvite.type. Tabs
 * 1 and 2 ask for level 1 or 2 with is_withdraw 1, and tab 3 asks for level 0 with is_withdraw 0.
 * Each tab keeps its own page/MaxPage pair (page1/MaxPage1 and so on) and its own cached response
 * in DataMng, so one tab's paging does not move another's. The request body is a ParamTiny
 * serialized with ToJson. Refresh also passes the response to UpdateFriCount; load-more only
 * appends.
 */
using Newtonsoft.Json;
using QFramework;
using UnityEngine;
namespace SuperScrollView
{
    public class FriendDataMgr : ScrollDataMgr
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

            // Zero after the Clear, so each refresh numbers rows from 0.
            int startCount = mItemDataList.Count;

            var vm = QFramework.Example.VmCenter.GetVm<QFramework.Example.VmFriendMyInvite>();
            // For a type outside 1 to 3 no case below matches, and param is sent as constructed.
            ParamTiny param = new ParamTiny();
            string url = "tribute/friends";
            // Example: type 2 sends level 2, is_withdraw 1 and page2 as the page.
            switch (vm.type.Value)
            {
                case 1:
                    param.level = 1;
                    param.is_withdraw = 1;
                    param.page = vm.page1;
                    param.pagesize = vm.size;
                    break;
                case 2:
                    param.level = 2;
                    param.is_withdraw = 1;
                    param.page = vm.page2;
                    param.pagesize = vm.size;
                    break;
                case 3:
                    param.level = 0;
                    param.is_withdraw = 0;
                    param.page = vm.page3;
                    param.pagesize = vm.size;
                    break;
            }
            UnityEngine.Debug.LogError(param.ToJson());

            var invite = await QFramework.Singleton<WebUtil>.Instance.RequestPost<FriendMyInvite>(url, param.ToJson());
            if (invite.success)
            {
                // The cache slot and page bound follow the same type, so tab 3's allpage goes only
                // into MaxPage3.
                switch (vm.type.Value)
                {
                    case 1:
                        DataMng.mFriendMyInvite1 = invite;
                        vm.MaxPage1 = invite.data.allpage;
                        break;
                    case 2:
                        DataMng.mFriendMyInvite2 = invite;
                        vm.MaxPage2 = invite.data.allpage;
                        break;
                    case 3:
                        DataMng.mFriendMyInvite3 = invite;
                        vm.MaxPage3 = invite.data.allpage;
                        break;
                }
                for (int i = 0; i < invite.data.list.Count; ++i)
                {
                    int itemIdx = i + startCount;
                    invite.data.list[i].mId = itemIdx;
                    invite.data.list[i].mChecked = false;
                    invite.data.list[i].mIsExpand = false;
                    mItemDataList.Add(invite.data.list[i]);
                }
                // Fetches the same view model again and hands it the whole response; only refresh
                // does this.
                QFramework.Example.VmCenter.GetVm<QFramework.Example.VmFriendMyInvite>().UpdateFriCount(invite);
            }

            // Cleared right after, so pull-to-load is set up once, after the first response.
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
            // Read before the await so appended rows continue numbering from the current end.
            int startCount = mItemDataList.Count;

            var vm = QFramework.Example.VmCenter.GetVm<QFramework.Example.VmFriendMyInvite>();
            // Each case checks and advances only its own counter: type 1 with page1 = 2 and
            // MaxPage1 = 4 moves page1 to 3 and leaves page2 and page3 alone. A type outside 1 to
            // 3 passes with no guard and no counter change.
            switch (vm.type.Value)
            {
                case 1:
                    if (vm.page1 >= vm.MaxPage1)
                    {
                        if (mOnLoadMoreFinished != null)
                        {
                            mOnLoadMoreFinished();
                        }
                        return;
                    }
                    vm.page1++;
                    break;
                case 2:
                    if (vm.page2 >= vm.MaxPage2)
                    {
                        if (mOnLoadMoreFinished != null)
                        {
                            mOnLoadMoreFinished();
                        }
                        return;
                    }
                    vm.page2++;
                    break;
                case 3:
                    if (vm.page3 >= vm.MaxPage3)
                    {
                        if (mOnLoadMoreFinished != null)
                        {
                            mOnLoadMoreFinished();
                        }
                        return;
                    }
                    vm.page3++;
                    break;
            }

            // Built after the counter has moved, so the body carries the new page.
            ParamTiny param = new ParamTiny();
            string url = "tribute/friends";
            switch (vm.type.Value)
            {
                case 1:
                    param.level = 1;
                    param.is_withdraw = 1;
                    param.page = vm.page1;
                    param.pagesize = vm.size;
                    break;
                case 2:
                    param.level = 2;
                    param.is_withdraw = 1;
                    param.page = vm.page2;
                    param.pagesize = vm.size;
                    break;
                case 3:
                    param.level = 0;
                    param.is_withdraw = 0;
                    param.page = vm.page3;
                    param.pagesize = vm.size;
                    break;
            }
            UnityEngine.Debug.LogError(param.ToJson());

            var invite = await QFramework.Singleton<WebUtil>.Instance.RequestPost<FriendMyInvite>(url, param.ToJson());
            if (invite.success)
            {
                // Only the bound is updated here; the DataMng cache keeps the refresh response.
                switch (vm.type.Value)
                {
                    case 1:
                        vm.MaxPage1 = invite.data.allpage;
                        break;
                    case 2:
                        vm.MaxPage2 = invite.data.allpage;
                        break;
                    case 3:
                        vm.MaxPage3 = invite.data.allpage;
                        break;
                }
                // New rows get mId from startCount upward, e.g. 20 through 29 for a page of 10
                // after 20 rows.
                for (int i = 0; i < invite.data.list.Count; ++i)
                {
                    int itemIdx = i + startCount;
                    invite.data.list[i].mId = itemIdx;
                    invite.data.list[i].mChecked = false;
                    invite.data.list[i].mIsExpand = false;
                    mItemDataList.Add(invite.data.list[i]);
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
