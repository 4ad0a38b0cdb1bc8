/*
 * Base component for the scroll data sources. It owns the item list that list views read through
 * TotalItemCount and the lookup methods, and it turns refresh and load-more requests into delayed
 * calls. A request sets a one-second countdown, stores the callback and raises a flag. Update
 * lowers each countdown by Time.deltaTime every frame and, when it reaches zero, clears the flag
 * and calls the matching virtual Do method, which subclasses override to fetch data and fill the
 * list. The other methods edit the list in place: swap, remove, insert and check-state changes.
 */
using System.Collections.Generic;
using System;
using UnityEngine;


namespace SuperScrollView
{
    public class ScrollDataMgr : MonoBehaviour
    {
        /// <summary>
        /// Update calls the refresh callback after a refresh. The load-more callback is not called
        /// by Update; the subclass calls it once its data is in.
        /// </summary>
        protected Action mOnRefreshFinished = null;
        protected Action mOnLoadMoreFinished = null;
        protected int mLoadMoreCount = 1;
        protected List<ItemBase> mItemDataList = new List<ItemBase>();
        protected float mDataLoadLeftTime = 0;
        protected float mDataRefreshLeftTime = 0;
        /// <summary>
        /// Subclasses set this to the list count after a load-more, and SetDataTotalCount also
        /// writes it.
        /// </summary>
        [HideInInspector] protected int mTotalDataCount = 0;
        /// <summary>
        /// Subclasses read this on their first refresh to set up the pull-to-load-more script once,
        /// then set it to false.
        /// </summary>
        [HideInInspector] public bool isInit = true;
        protected bool mIsWaittingRefreshData = false;
        protected bool mIsWaitLoadingMoreData = false;

        public int TotalItemCount
        {
            get { return mItemDataList.Count; }
        }

        //刷新结束后回调
        public void RequestLoadMoreDataList(int loadCount, Action onLoadMoreFinished)
        {
            // A second request before the countdown ends restarts the one-second wait and replaces
            // the callback, so only the latest callback runs.
            mLoadMoreCount = loadCount;
            mDataLoadLeftTime = 1;
            mOnLoadMoreFinished = onLoadMoreFinished;
            mIsWaitLoadingMoreData = true;
        }


        public void Update()
        {
            //延时1秒，配合Button上的Loading效果，更加友好的体验
            if (mIsWaittingRefreshData)
            {
                mDataRefreshLeftTime -= Time.deltaTime;
                if (mDataRefreshLeftTime <= 0)
                {
                    mIsWaittingRefreshData = false;
                    // The overrides in the subclasses are async void and return at their first
                    // await, so mOnRefreshFinished runs before the web response arrives and before
                    // the list is refilled.
                    DoRefreshDataSource();
                    if (mOnRefreshFinished != null)
                    {
                        mOnRefreshFinished();
                    }
                }
            }

            //延时1秒，配合Button上的Loading效果，更加友好的体验
            if (mIsWaitLoadingMoreData)
            {
                mDataLoadLeftTime -= Time.deltaTime;
                if (mDataLoadLeftTime <= 0)
                {
                    // The flag is cleared before the call, so a new request made during
                    // DoLoadMoreDataSource is kept for a later frame.
                    mIsWaitLoadingMoreData = false;
                    DoLoadMoreDataSource();
                }
            }
        }

        public virtual void DoRefreshDataSource()
        {

        }

        public virtual void DoLoadMoreDataSource()
        {
        }


        public ItemBase GetItemDataByIndex(int index)
        {
            if (index < 0 || index >= mItemDataList.Count)
            {
                // Out-of-range indices, including any index on an empty list, return null instead
                // of throwing.
                return null;
            }

            return mItemDataList[index];
        }

        public ItemBase GetItemDataById(int itemId)
        {
            // This is a linear search that returns the first item with the id. Subclasses set mId
            // to the item's position at load time, so after ExchangeData, RemoveData or InsertData
            // an item's id and its index can differ.
            int count = mItemDataList.Count;
            for (int i = 0; i < count; i++)
            {
                if (mItemDataList[i].mId == itemId)
                {
                    return mItemDataList[i];
                }
            }

            return null;
        }

        public void RequestRefreshDataList(Action onReflushFinished)
        {
            mDataRefreshLeftTime = 1;
            mOnRefreshFinished = onReflushFinished;
            mIsWaittingRefreshData = true;
        }

        public void SetDataTotalCount(int count)
        {
            // The count is stored before the refresh runs; the refresh overrides in LvDataMgr,
            // RankDataMgr and SellDataMgr do not read it.
            mTotalDataCount = count;
            DoRefreshDataSource();
        }

        //交换item数据
        public void ExchangeData(int index1, int index2)
        {
            // Indices are not checked, and List indexing throws ArgumentOutOfRangeException if
            // either is out of range. Equal indices leave the list unchanged.
            ItemBase itemData1 = mItemDataList[index1];
            ItemBase itemData2 = mItemDataList[index2];
            mItemDataList[index1] = itemData2;
            mItemDataList[index2] = itemData1;
        }

        //删除item
        public void RemoveData(int index)
        {
            mItemDataList.RemoveAt(index);
        }

        //插入item
        public void InsertData(int index, ItemBase data)
        {
            mItemDataList.Insert(index, data);
        }

        //全选item
        public void CheckAllItem()
        {
            int count = mItemDataList.Count;
            for (int i = 0; i < count; i++)
            {
                mItemDataList[i].mChecked = true;
            }
        }

        //取消全选item
        public void UnCheckAllItem()
        {
            int count = mItemDataList.Count;
            for (int i = 0; i < count; i++)
            {
                mItemDataList[i].mChecked = false;
            }
        }

        //删除选中的Item
        public bool DeleteAllCheckedItem()
        {
            int oldCount = mItemDataList.Count;
            mItemDataList.RemoveAll(delegate (ItemBase it) { return it.mChecked; });
            // Returns true if at least one checked item was removed, and false on an empty list or
            // when no item was checked.
            return oldCount != mItemDataList.Count;
        }
    }
}
