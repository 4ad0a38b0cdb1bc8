using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using QFramework;
using QFramework.Example;
using UnityEngine;
namespace SuperScrollView
{
    /// <summary>
    /// A friend-coin log of VmFriCoinLog (积分详情 by date or by friend, gifts, exchanges): its route's
    /// pages, read into its scroll. Create sets the route, the page counter it moves and how its
    /// reply type gives the rows and the page count.
    /// </summary>
    public class FriCoinLogDataMgr : ScrollDataMgr
    {
        public delegate ref int Counter(VmPage vm);

        public Counter Page;
        public Counter MaxPage;
        /// <summary>
        /// Asks for one page; null when the reply fails.
        /// </summary>
        public Func<string, Task<KeyValuePair<IEnumerable<ItemBase>, int>?>> Fetch;

        public static GameObject Create<TReply>(string route, Counter page, Counter maxPage, Func<TReply, IEnumerable<ItemBase>> rows,
            Func<TReply, int> pages, Type rowType, Transform parent) where TReply : InfoBase, new()
        {
            GameObject go = PullToLoadMoreScript.CreateScrollPrefab(typeof(FriCoinLogDataMgr), rowType, parent);
            go.name = route.Substring(route.IndexOf('/') + 1);
            FriCoinLogDataMgr mgr = go.GetComponent<FriCoinLogDataMgr>();
            mgr.Page = page;
            mgr.MaxPage = maxPage;
            mgr.Fetch = async args =>
            {
                TReply reply = await Singleton<WebUtil>.Instance.RequestPost<TReply>(route, args);
                if (!reply.success) return null;
                return new KeyValuePair<IEnumerable<ItemBase>, int>(rows(reply), pages(reply));
            };
            return go;
        }

        void Start()
        {
            DoRefreshDataSource();
        }

        public override async void DoRefreshDataSource()
        {
            mItemDataList.Clear();
            await Load();
            // Hooks up pull-to-load-more only on the first refresh.
            if (isInit)
            {
                this.transform.GetComponent<PullToLoadMoreScript>().InitPullLoadMoreScripts();
                isInit = false;
            }
        }

        public override async void DoLoadMoreDataSource()
        {
            var vm = VmCenter.GetVm<VmFriCoinLog>();
            // With no pages left the finished callback still fires to release the pull indicator.
            if (Page(vm) < MaxPage(vm))
            {
                Page(vm)++;
                await Load();
                mTotalDataCount = mItemDataList.Count;
            }
            if (mOnLoadMoreFinished != null)
            {
                mOnLoadMoreFinished();
            }
        }

        private async Task Load()
        {
            var vm = VmCenter.GetVm<VmFriCoinLog>();
            var page = await Fetch(ExternMethod.GetJsonArgs($"page={Page(vm)}&pagesize={vm.size}&pnum={0}"));
            if (page == null) return;
            MaxPage(vm) = page.Value.Value;
            foreach (ItemBase item in page.Value.Key)
            {
                item.mId = mItemDataList.Count;
                item.mChecked = false;
                item.mIsExpand = false;
                mItemDataList.Add(item);
            }
        }
    }
}
