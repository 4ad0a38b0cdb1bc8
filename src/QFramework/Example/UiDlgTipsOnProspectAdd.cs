/*
 * Decides whether to show a hint about the next prosperity reward, and lowers a saved hint index
 * as hints are shown. Show reads the threshold list from global params and the user's prosperity.
 * It then pushes UiDlgTipsOnProspectAdd with a message naming the next multiple of the first list
 * entry, and saves the updated index to the database. UiDlgTipsOnProspectAddData is an empty data
 * type for that panel.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using UniRx;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using System.Collections.Generic;

namespace QFramework.Example
{
    using CL;
    public class VmDlgTipsOnProspectAdd : VmBase
    {
        public VmString TxtTips = new VmString();
        public VmBtn BtnOK = new VmBtn();

        public VmBtn BtnClose = new VmBtn();
        public VmDlgTipsOnProspectAdd()
        {
            BtnClose.DelOnBtn = () => {
                BtnClose.SetEnable(true);
                BlackBg.Pop();
            };

            BtnOK.DelOnBtn = () => {
                BtnOK.SetEnable(true);
                BlackBg.Pop();
            };
        }
        public void Show()
        {
            List<int> list = DataMng.mGlobalParams.data.LisTipsLuckDraw;
            // Progress within the current step of list[0]; for example, prosperity 250 with
            // list[0] of 100 gives 50.
            int remainder = (int)(DataMng.mUserData.Prosperity % list[0]);
            // Clamps a saved index past the end of the list to the last entry and saves it, which
            // keeps the loop below inside the list.
            if (list.Count <= MonoSingleton<DataMng>.Instance.mUserInfo.IndexTipsLuckDraw)
            {
                MonoSingleton<DataMng>.Instance.mUserInfo.IndexTipsLuckDraw = list.Count - 1;
                DataBase.Save(MonoSingleton<DataMng>.Instance.mUserInfo);

            }
            // Checks entries 0 through the saved index and stops at the first one the remainder
            // reaches. For example, with list {100, 50, 20}, saved index 2 and remainder 60, entry
            // 1 matches and the saved index becomes 0.
            for (int i = 0; i <= MonoSingleton<DataMng>.Instance.mUserInfo.IndexTipsLuckDraw; i++)
            {
                if (remainder >= list[i])
                {
                    BlackBg.Push<UiDlgTipsOnProspectAdd>();
                    // Names the next multiple of list[0]; with the numbers above, 250 - 50 + 100 =
                    // 350.
                    TxtTips.Value = string.Format("繁荣度到达<color=#ff0000FF>{0}</color>\n", DataMng.mUserData.Prosperity - remainder + list[0]) + "可获得一种小吃";
                    // A match at entry 0 leaves the saved index unchanged; any later match lowers
                    // it to i - 1, so later calls check fewer entries.
                    if (0 == i)
                    {
                        break;
                    }
                    MonoSingleton<DataMng>.Instance.mUserInfo.IndexTipsLuckDraw = i - 1;
                    DataBase.Save(MonoSingleton<DataMng>.Instance.mUserInfo);
                    break;
                }
            }

        }
    }
    public class UiDlgTipsOnProspectAddData : UIPanelData
    {
    }
}
