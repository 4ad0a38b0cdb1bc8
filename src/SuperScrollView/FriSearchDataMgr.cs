/*
 * Fills a friend-search result list either from "tribute/search_firend" or, when
 * VmFriendSearch.IsLocal is set, from rows already held in vm.mFriSearchData. A refresh hides the
 * panel's ContentBg and sends a hand-built JSON body with the search text, page1 and size. On
 * success it records the searched text, caches the response in DataMng.mFriendSearch and sets
 * MaxPage1. Load-more always queries the server for the next page1. Toasts report an empty result
 * or a failed request.
 */
using Newtonsoft.Json;
using QFramework;
using UnityEngine;
namespace SuperScrollView
{
    public class FriSearchDataMgr : ScrollDataMgr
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

            // Zero after the Clear, so both the server and local paths number rows from 0.
            int startCount = mItemDataList.Count;

            var ui = UIKit.GetPanel<QFramework.Example.UiFriendSearch>();
            ui.ContentBg.SetActive(false);

            var vm = QFramework.Example.VmCenter.GetVm<QFramework.Example.VmFriendSearch>();
            // The search text goes into the JSON as a string.
            string param = "{\"like_name\":" + JsonConvert.ToString(vm.TxtSearch.Value) + ",\"page\":" + vm.page1 + ",\"pagesize\":" + vm.size + "}";
            // JsonConvert.ToString wraps the text in quotes and escapes it, so a search for ab
            // yields "like_name":"ab" and an embedded quote cannot close the string early.
            UnityEngine.Debug.Log(param);

            string url = "tribute/search_firend";
            // IsLocal skips the network and shows the rows stored on the view model instead.
            if (!vm.IsLocal)
            {
                var invite = await QFramework.Singleton<WebUtil>.Instance.RequestPost<FriendMyInvite>(url, param);
                if (invite.success)
                {
                    // TxtSearched keeps the text of the last search that succeeded, separately
                    // from the editable TxtSearch.
                    vm.TxtSearched.Value = vm.TxtSearch.Value;
                    // An empty result still counts as success: the toast is shown, MaxPage1 is
                    // still updated and the list stays empty.
                    if (invite.data.list.Count == 0)
                    {
                        global::QFramework.Singleton<global::QFramework.UiCenter>.Instance.ShowToast("抱歉！暂无数据。");
                    }
                    DataMng.mFriendSearch = invite;
                    vm.MaxPage1 = invite.data.allpage;
                    for (int i = 0; i < invite.data.list.Count; ++i)
                    {
                        int itemIdx = i + startCount;
                        invite.data.list[i].mId = itemIdx;
                        invite.data.list[i].mChecked = false;
                        invite.data.list[i].mIsExpand = false;
                        mItemDataList.Add(invite.data.list[i]);
                    }
                }
                else
                {
                    ui.ContentBg.SetActive(false);
                    global::QFramework.Singleton<global::QFramework.UiCenter>.Instance.ShowToast("暂无数据，请稍后再试。");
                }
            }
            else
            {
                if (vm.mFriSearchData.Count >= 0)
                {
                    ui.ContentBg.SetActive(false);
                    // Local rows get the same renumbering and reset flags as server rows, which
                    // changes the objects held in mFriSearchData in place.
                    for (int i = 0; i < vm.mFriSearchData.Count; ++i)
                    {
                        int itemIdx = i + startCount;
                        vm.mFriSearchData[i].mId = itemIdx;
                        vm.mFriSearchData[i].mChecked = false;
                        vm.mFriSearchData[i].mIsExpand = false;
                        mItemDataList.Add(vm.mFriSearchData[i]);
                    }
                }
            }
            // Runs only while isInit is set, then clears it, so pull-to-load is set up once, after
            // the first fill.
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
            // Read before the await so appended rows continue after the current last mId.
            int startCount = mItemDataList.Count;

            var vm = QFramework.Example.VmCenter.GetVm<QFramework.Example.VmFriendSearch>();
            // With no page left, the callback fires without a request so the pull-to-load UI does
            // not stay waiting.
            if (vm.page1 >= vm.MaxPage1)
            {
                if (mOnLoadMoreFinished != null)
                {
                    mOnLoadMoreFinished();
                }
                return;
            }
            // The page advances before the request; a failed request steps it back.
            vm.page1++;
            // Rebuilt with the advanced page1; the search text is escaped the same way as in
            // refresh.
            string param = "{\"like_name\":" + JsonConvert.ToString(vm.TxtSearch.Value) + ",\"page\":" + vm.page1 + ",\"pagesize\":" + vm.size + "}";
            string url = "tribute/search_firend";
            var invite = await QFramework.Singleton<WebUtil>.Instance.RequestPost<FriendMyInvite>(url, param);
            if (invite.success)
            {
                vm.MaxPage1 = invite.data.allpage;
                for (int i = 0; i < invite.data.list.Count; ++i)
                {
                    int itemIdx = i + startCount;
                    invite.data.list[i].mId = itemIdx;
                    invite.data.list[i].mChecked = false;
                    invite.data.list[i].mIsExpand = false;
                    mItemDataList.Add(invite.data.list[i]);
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
