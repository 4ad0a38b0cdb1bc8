using Newtonsoft.Json;
using QFramework;
using UnityEngine;
namespace SuperScrollView
{
    /// <summary>
    /// Friend-coin exchanges; paged by page/MaxPage of VmFriCoinLog.
    /// </summary>
    public class FriCoinExchangeLogDataMgr : ScrollDataMgr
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

            int startCount = mItemDataList.Count;

            var vm = QFramework.Example.VmCenter.GetVm<QFramework.Example.VmFriCoinLog>();

            string url = "friend/fcoin_log";
            string parameters = $"page={vm.page}&pagesize={vm.size}&pnum={0}";
            UnityEngine.Debug.LogError(parameters);

            var invite = await QFramework.Singleton<WebUtil>.Instance.RequestPost<InfoFriCoinExchangeLog>(url, ExternMethod.GetJsonArgs(parameters));
            if (invite.success)
            {
                vm.MaxPage = invite.data.allpage;
                for (int i = 0; i < invite.data.list.Count; ++i)
                {
                    int itemIdx = i + startCount;
                    invite.data.list[i].mId = itemIdx;
                    invite.data.list[i].mChecked = false;
                    invite.data.list[i].mIsExpand = false;
                    mItemDataList.Add(invite.data.list[i]);
                }
            }

            // Hooks up pull-to-load-more only on the first refresh.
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
            int startCount = mItemDataList.Count;

            var vm = QFramework.Example.VmCenter.GetVm<QFramework.Example.VmFriCoinLog>();
            // With no pages left the finished callback still fires to release the pull indicator.
            if (vm.page >= vm.MaxPage)
            {
                if (mOnLoadMoreFinished != null)
                {
                    mOnLoadMoreFinished();
                }
                return;
            }
            vm.page++;
            string url = "friend/fcoin_log";
            string parameters = $"page={vm.page}&pagesize={vm.size}&pnum={0}";
            UnityEngine.Debug.LogError(parameters);

            var invite = await QFramework.Singleton<WebUtil>.Instance.RequestPost<InfoFriCoinExchangeLog>(url, ExternMethod.GetJsonArgs(parameters));
            if (invite.success)
            {
                vm.MaxPage = invite.data.allpage;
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
