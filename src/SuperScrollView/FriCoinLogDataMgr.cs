using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using QFramework;
using QFramework.Example;
using UnityEngine;
namespace SuperScrollView
{
    /// <summary>
    /// A friend-coin log of VmFriCoinLog (积分详情 by date or by friend, gifts, exchanges): the pages of
    /// its route (set on the prefab), read into its scroll. The route picks the page counter it moves
    /// and its reply type.
    /// </summary>
    public class FriCoinLogDataMgr : ScrollDataMgr
    {
        public string Route;

        ref int Page(VmFriCoinLog vm)
        {
            switch (Route)
            {
                case "friend/my_visit_log": return ref vm.page1;
                case "friend/friend_fcoin_log": return ref vm.page2;
                case "friend/fcoin_give_log": return ref vm.page3;
                default: return ref vm.page;
            }
        }

        ref int MaxPage(VmFriCoinLog vm)
        {
            switch (Route)
            {
                case "friend/my_visit_log": return ref vm.MaxPage1;
                case "friend/friend_fcoin_log": return ref vm.MaxPage2;
                case "friend/fcoin_give_log": return ref vm.MaxPage3;
                default: return ref vm.MaxPage;
            }
        }

        /// <summary>
        /// Asks for one page: its rows and the page count, or null when the reply fails.
        /// </summary>
        async Task<KeyValuePair<IEnumerable<ItemBase>, int>?> Fetch(string args)
        {
            switch (Route)
            {
                case "friend/my_visit_log": return Rows(await Request<InfoFriCoinLogDate>(args), r => r.data.list, r => r.data.allpage);
                case "friend/friend_fcoin_log": return Rows(await Request<InfoFriCoinLogFri>(args), r => r.data.list, r => r.data.allpage);
                case "friend/fcoin_give_log": return Rows(await Request<InfoFriCoinGiveLog>(args), r => r.data.list, r => r.data.allpage);
                default: return Rows(await Request<InfoFriCoinExchangeLog>(args), r => r.data.list, r => r.data.allpage);
            }
        }

        Task<T> Request<T>(string args) where T : InfoBase, new() => Singleton<WebUtil>.Instance.RequestPost<T>(Route, args);

        static KeyValuePair<IEnumerable<ItemBase>, int>? Rows<T>(T reply, Func<T, IEnumerable<ItemBase>> rows, Func<T, int> pages) where T : InfoBase =>
            reply.success ? new KeyValuePair<IEnumerable<ItemBase>, int>(rows(reply), pages(reply)) : null;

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
            VmFriCoinLog vm = VmCenter.GetVm<VmFriCoinLog>();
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
            var page = await Fetch(ExternMethod.GetJsonArgs($"page={Page(vm)}&pagesize={vm.size}&pnum=0"));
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
