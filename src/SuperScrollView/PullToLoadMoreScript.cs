using System;
using System.Collections.Generic;
using QFramework;
using UnityEngine;
using UnityEngine.UI;

namespace SuperScrollView
{
    /// <summary>
    /// Pull-to-load-more list view beside a ScrollDataMgr on the scroll object. InitPullLoadMoreScripts
    /// (called by the loader once its first page is in) shows the loader's items as rows of ItemType,
    /// named by their place ("0", "1", ...), and adds BtnLoadMore after them: a click, as pulling past
    /// the end of the list did, asks the loader for more and shows the new rows when it is done.
    /// </summary>
    public class PullToLoadMoreScript : MonoBehaviour
    {
        /// <summary>
        /// The row view (a UIElement reading the loader's item type), as the list's prefab held it.
        /// Set where the scroll object is made.
        /// </summary>
        public Type ItemType;
        public Button BtnLoadMore;

        private ScrollDataMgr mDataMgr;
        private readonly List<UIElement> mRows = new List<UIElement>();

        /// <summary>
        /// Makes an inactive scroll object holding a loader and this script, as the list prefabs did.
        /// </summary>
        public static GameObject CreateScrollPrefab(Type loaderType, Type itemType, Transform parent)
        {
            GameObject go = new GameObject(loaderType.Name);
            go.SetActive(false);
            go.transform.SetParent(parent, false);
            go.AddComponent(loaderType);
            go.AddComponent<PullToLoadMoreScript>().ItemType = itemType;
            return go;
        }

        public void InitPullLoadMoreScripts()
        {
            mDataMgr = GetComponent<ScrollDataMgr>();
            // A loader that starts over (a new tab of the list) inits again: the old rows go.
            foreach (var old in mRows) Destroy(old.gameObject);
            mRows.Clear();
            if (BtnLoadMore != null) Destroy(BtnLoadMore.gameObject);
            GameObject btn = new GameObject("BtnLoadMore");
            btn.transform.SetParent(transform, false);
            BtnLoadMore = btn.AddComponent<Button>();
            BtnLoadMore.onClick.AddListener(OnBtnLoadMore);
            ShowNewRows();
        }

        private void OnBtnLoadMore()
        {
            // Off while the page loads, as the loading indicator was.
            BtnLoadMore.interactable = false;
            mDataMgr.RequestLoadMoreDataList(1, OnLoadMoreFinished);
        }

        private void OnLoadMoreFinished()
        {
            ShowNewRows();
            BtnLoadMore.interactable = true;
        }

        private void ShowNewRows()
        {
            for (int i = mRows.Count; i < mDataMgr.TotalItemCount; i++)
            {
                UIElement row = (UIElement)PrefabStandIn.Create(ItemType, i.ToString(), transform);
                row.SetItemData(mDataMgr.GetItemDataByIndex(i), i);
                mRows.Add(row);
            }
            BtnLoadMore.transform.SetAsLastSibling();
        }
    }
}
