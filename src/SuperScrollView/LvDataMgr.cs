/*
 * Fills the scroll list for the level view. On start it posts to "useraddons/user_level", gives
 * each returned item its list position as mId, clears its check and expand flags, and adds it to
 * the inherited list. The first refresh also calls InitPullLoadMoreScripts on this object's
 * PullToLoadMoreScript, then clears isInit so that setup runs only once.
 */
using System;
using QFramework;
using QFramework.Example;
using UnityEngine;

namespace SuperScrollView
{
    public class LvDataMgr : ScrollDataMgr
    {
        void Start()
        {
            Init();
        }

        public void Init()
        {
            Debug.Log("ScrollView DataSource Init.");
            DoRefreshDataSource();
        }

        public override async void DoRefreshDataSource()
        {
            mItemDataList.Clear();
            // This is always 0 here because the list was just cleared, so ids start at 0.
            int oldDataCount = mItemDataList.Count;


            VmMyLevel vm = VmCenter.GetVm<VmMyLevel>();

            InfoLevel data = await (Singleton<WebUtil>.Instance.RequestPost<InfoLevel>("useraddons/user_level", ""));
            if (data.success)
            {
                for (int i = 0; i < data.data.list.Count; i++)
                {
                    int index = i + oldDataCount;
                    data.data.list[i].mId = index;
                    data.data.list[i].mChecked = false;
                    data.data.list[i].mIsExpand = false;
                    mItemDataList.Add(data.data.list[i]);
                }
            }

            if (isInit)
            {
                transform.GetComponent<PullToLoadMoreScript>().InitPullLoadMoreScripts();
                isInit = false;
            }

            Debug.Log(string.Format(">>>>>>>>>>>>>> DoRefreshDataSource() mItemDataList.Count = {0}", mItemDataList.Count));
        }


        /// <summary>
        /// Nothing is fetched here; the method only reports completion, so the list holds just the
        /// first response.
        /// </summary>
        public override async void DoLoadMoreDataSource()
        {
            if (mOnLoadMoreFinished != null)
            {
                mOnLoadMoreFinished();
            }
        }


    }
}
