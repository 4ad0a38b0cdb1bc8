/*
 * View model for UiDlgGameTry, whose ShowUi overloads push the panel through BlackBg and fill the
 * list from GetListDlg, either from a given Diamond or after a server request.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
    public class VmDlgGameTry : VmBase
    {
        public VmList mList = new VmList();
        public VmBtn BtnClose = new VmBtn();

        public VmDlgGameTry()
        {
            BtnClose.DelOnBtn = () =>
            {
                BlackBg.Pop();
            };
        }

        public void ShowUi(Diamond info)
        {
            BlackBg.Push<UiDlgGameTry>();
            mList.SetListItem<ItemDiamond, VmItemDiamonds>(info.data.GetListDlg());
        }

        /// <summary>
        /// Because the method is async void, callers continue at once and cannot await it. The
        /// panel opens only after both awaits finish and the reply code is 1; with any other code,
        /// nothing is stored or shown.
        /// </summary>
        public async void ShowUi()
        {
            await DataMng.mUserData.ReportJewel<InfoTiny>();
            Diamond diamond = await WebUtil.ReqPost<Diamond>("task/my_achievement", "");
            if (diamond.code == 1)
            {
                DataMng.mDiamond = diamond;
                DataMng.Instance.FJewel = diamond.data.current_diamond;
                BlackBg.Push<UiDlgGameTry>();
                mList.SetListItem<ItemDiamond, VmItemDiamonds>(diamond.data.GetListDlg());
            }
        }

        public void UpdateVm(Diamond info)
        {
            mList.SetListItem<ItemDiamond, VmItemDiamonds>(info.data.GetListDlg());

        }
    }
}
