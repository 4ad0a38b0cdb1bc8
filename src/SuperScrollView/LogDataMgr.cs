/*
 * Shows either balance or diamond transaction history, chosen by VmDetails.type: 3 posts to
 * "money/get_money_detail" and 4 posts to "shop/diamond_log", and both responses are parsed as
 * InfoMoneyDetails. Each call also sets the page title for its type. The two kinds share one
 * page/MaxPage pair. On a successful diamond refresh, the response's give_desc text is copied into
 * VmDiamondGive.TxtTip.
 */
using Newtonsoft.Json;
using QFramework;
using UnityEngine;
namespace SuperScrollView
{
    public class LogDataMgr : ScrollDataMgr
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

            // Zero after the Clear, so rows from a refresh are numbered from 0.
            int startCount = mItemDataList.Count;

            var vm = QFramework.Example.VmCenter.GetVm<QFramework.Example.VmDetails>();
            // Built before the url is chosen because both endpoints take the same paging
            // arguments.
            string param = $"page={vm.page}&pagesize={vm.size}&pnum=0";
            UnityEngine.Debug.LogError("args:" + param);
            // Used when type is neither 3 nor 4; such a refresh leaves the title unchanged.
            string url = "money/get_money_detail";
            switch (vm.type)
            {
                case 3:
                    url = "money/get_money_detail";
                    vm.TxtTitle.Value = "余额明细";
                    break;
                case 4:
                    url = "shop/diamond_log";
                    vm.TxtTitle.Value = "钻石明细";
                    break;
            }
            var money = await QFramework.Singleton<WebUtil>.Instance.RequestPost<InfoMoneyDetails>(url, ExternMethod.GetJsonArgs(param));
            if (money.success)
            {
                // One bound serves both types, so after switching type a refresh is needed before
                // load-more checks the right page count.
                vm.MaxPage = money.data.allpage;
                for (int i = 0; i < money.data.list.Count; ++i)
                {
                    int itemIdx = i + startCount;
                    money.data.list[i].mId = itemIdx;
                    money.data.list[i].mChecked = false;
                    money.data.list[i].mIsExpand = false;
                    mItemDataList.Add(money.data.list[i]);
                }
                // Only refresh copies give_desc; load-more pages do not update the tip.
                if (vm.type == 4)
                {
                    QFramework.Example.VmCenter.GetVm<QFramework.Example.VmDiamondGive>().TxtTip.Value = money.data.give_desc;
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
            // Read before the await so appended rows continue numbering: 10 loaded rows make the
            // next page start at mId 10.
            int startCount = mItemDataList.Count;

            var vm = QFramework.Example.VmCenter.GetVm<QFramework.Example.VmDetails>();
            // Once page reaches MaxPage, the callback fires without a request so the pull-to-load
            // UI is released.
            if (vm.page >= vm.MaxPage)
            {
                if (mOnLoadMoreFinished != null)
                {
                    mOnLoadMoreFinished();
                }
                return;
            }
            // Advanced before the request, so the body built below names the next page.
            vm.page++;
            string param = $"page={vm.page}&pagesize={vm.size}&pnum=0";
            UnityEngine.Debug.LogError(param);
            string url = "";
            switch (vm.type)
            {
                case 3:
                    url = "money/get_money_detail";
                    vm.TxtTitle.Value = "余额明细";
                    break;
                case 4:
                    url = "shop/diamond_log";
                    vm.TxtTitle.Value = "钻石明细";
                    break;
            }
            var money = await QFramework.Singleton<WebUtil>.Instance.RequestPost<InfoMoneyDetails>(url, ExternMethod.GetJsonArgs(param));
            if (money.success)
            {
                vm.MaxPage = money.data.allpage;
                for (int i = 0; i < money.data.list.Count; ++i)
                {
                    int itemIdx = i + startCount;
                    money.data.list[i].mId = itemIdx;
                    money.data.list[i].mChecked = false;
                    money.data.list[i].mIsExpand = false;
                    mItemDataList.Add(money.data.list[i]);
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
